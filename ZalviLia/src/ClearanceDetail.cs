/*
 * One clearance entry found by its Account and Type, with string fields written as XML attributes
 * by XmlSerializer.
 */
namespace ZalviLia
{
    using System;
    using System.Xml.Serialization;

    public class ClearanceDetail
    {
        [XmlAttribute]
        public string Account = "";
        /// <summary>
        /// Holds a boolean as text, "False" by default.
        /// </summary>
        [XmlAttribute]
        public string CloseNotOpen = "False";

        /// <summary>
        /// XmlSerializer does not act on SoapIgnore, so this field and IsPrint2 are still written
        /// as child elements.
        /// </summary>
        [SoapIgnore]
        public bool IsPrint1 = true;

        [SoapIgnore]
        public bool IsPrint2 = true;
        [XmlAttribute]
        public string ClearanceFalg = "";

        [XmlAttribute]
        public string Operator = "";

        [XmlAttribute]
        public string Type = "";

        [XmlAttribute]
        public string Value2 = "";

        [XmlAttribute]
        public string Vlaue1 = "";

        /// <summary>
        /// Copies the string fields into a new entry.
        /// </summary>
        public ClearanceDetail Copy()
        {
            return new ClearanceDetail { Account = Account, Vlaue1 = Vlaue1, Value2 = Value2, Type = Type, ClearanceFalg = ClearanceFalg, CloseNotOpen = CloseNotOpen, Operator = Operator };
        }
    }
}
