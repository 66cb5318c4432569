/*
 * Pairs a shown text with a separate stored string, and both start as empty strings.
 */
namespace ZalviLia
{
    class ListBoxSource
    {
        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public string Value
        {
            get { return this.value; }
            // Here this.value names the field, since value alone is the setter's incoming
            // argument.
            set { this.value = value; }
        }

        private string display = "";
        private string value = "";
    }
}
