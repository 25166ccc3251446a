/*
 * Describes the "Unsubscribe link" placeholder, which holds a blacklist description, link text, a
 * redirect URL and custom page text, all serialized as data members. It is complex, so
 * PlaceholdersCollectionEx numbers each one among placeholders with the same display name, and
 * Clone makes a copy that does not share its blacklist.
 */
using System;
using ER.Shared.Placeholders.Properties;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common.Blacklists;

    [Serializable, DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderUnsubscribeLink : PlaceholderBase
    {
        [DataMember]
        public BlacklistDesc Blacklist
        {
            get;
            set;
        }

        [DataMember]
        public String CustomPageText
        {
            get;
            set;
        }

        [DataMember]
        public String LinkText
        {
            get;
            set;
        }

        [DataMember]
        public String RedirectUrl
        {
            get;
            set;
        }

        public override string DisplayName
        {
            get { return "Unsubscribe link"; }
        }

        public override bool ExistInFormat(Common.EnumMailFormat format)
        {
            switch (format)
            {
                case Common.EnumMailFormat.Text:
                case Common.EnumMailFormat.Html:
                case Common.EnumMailFormat.Rtf:
                    {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// True here makes PlaceholdersCollectionEx.Add overwrite ID with the next free number:
        /// after links with IDs 1 and 2, the next one gets 3.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool IsComplex
        {
            get { return true; }
        }

        /// <summary>
        /// The strings are shared, which cannot leak changes since strings are immutable; Blacklist
        /// goes through its own Clone, and a null Blacklist stays null.
        /// </summary>
        public override Common.IPlaceholderDesc Clone()
        {
            PlaceholderUnsubscribeLink ret = new PlaceholderUnsubscribeLink();
            ret.LinkText = this.LinkText;
            ret.RedirectUrl = this.RedirectUrl;
            ret.CustomPageText = this.CustomPageText;
            ret.ID = this.ID;
            if (Blacklist != null)
            {
                ret.Blacklist = this.Blacklist.Clone();
            }
            return ret;
        }
    }
}
