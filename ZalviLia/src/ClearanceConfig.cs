/*
 * Holds a list of clearance entries and finds them by account and type, or gathers every entry of
 * one type. Copy builds a new config whose list holds a Copy of each entry, so changing the copy's
 * entries leaves this one unchanged.
 */
namespace ZalviLia
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ClearanceConfig
    {
        public List<ClearanceDetail> ClearanceDetails = new List<ClearanceDetail>();

        public ClearanceConfig Copy()
        {
            return new ClearanceConfig { ClearanceDetails = ClearanceDetails.ConvertAll<ClearanceDetail>(i => i.Copy()) };
        }

        /// <summary>
        /// Scans in list order and returns the first entry whose Account and Type both match
        /// exactly, or null when none does; later duplicates are never returned.
        /// </summary>
        public ClearanceDetail this[string account, string type]
        {
            get
            {
                int i;
                bool flag = false;
                for (i = 0; i < ClearanceDetails.Count; i++)
                {
                    if ((ClearanceDetails[i].Account == account) && (ClearanceDetails[i].Type == type))
                    {
                        flag = true;
                        break;
                    }
                }
                // The flag marks a real match, since i alone can't show whether the loop broke or
                // ran out.
                if (flag)
                {
                    return ClearanceDetails[i];
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a new list on every call, empty when nothing matches, holding the stored entry
        /// objects themselves in list order, so editing them changes this config.
        /// </summary>
        public List<ClearanceDetail> this[string type]
        {
            get
            {
                List<ClearanceDetail> list = new List<ClearanceDetail>();
                for (int i = 0; i < ClearanceDetails.Count; i++)
                {
                    if (ClearanceDetails[i].Type == type)
                    {
                        list.Add(ClearanceDetails[i]);
                    }
                }
                return list;
            }
        }
    }
}
