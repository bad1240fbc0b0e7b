/*
 * A ConfigItem subtype whose four constructors pass their arguments straight to the matching base
 * constructors, taking none or one to three values per item.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class VALMEMEXItem : ConfigItem
    {
        #region Constructors

        public VALMEMEXItem() : base() { }

        public VALMEMEXItem(string item, string value) : base(item, value) { }

        public VALMEMEXItem(string item, string value, string secondValue) : base(item, value, secondValue) { }

        public VALMEMEXItem(string item, string value, string secondValue, string thirdValue) : base(item, value, secondValue, thirdValue) { }

        #endregion
    }
}
