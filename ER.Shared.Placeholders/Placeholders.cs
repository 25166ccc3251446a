/*
 * PlaceholdersCollection is an ordered, serializable list of placeholder descriptions, and
 * PlaceholdersCollectionEx wraps one to add items while numbering complex ones. Ex.Add asks each
 * placeholder whether it is complex and, if so, sets its ID one past the highest ID among entries
 * sharing its display name before appending it to the wrapped list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ER.Shared.Placeholders
{
    using Common;

    // DataContractSerializer only accepts concrete types it knows about behind the
    // IPlaceholderDesc item type, so a new placeholder class must be listed here or serializing a
    // collection containing it fails.
    [KnownType(typeof(PlaceholderCounter))]
    [KnownType(typeof(PlaceholderDateTime))]
    [KnownType(typeof(PlaceholderDateTimeGeneric))]
    [KnownType(typeof(PlaceholderMessageAttachmentFilename))]
    [KnownType(typeof(PlaceholderMessageAttachmentsFilenames))]
    [KnownType(typeof(PlaceholderMessageAttachmentsFilenamesAsLinks))]
    [KnownType(typeof(PlaceholderMessageID))]
    [KnownType(typeof(PlaceholderMessageSubject))]
    [KnownType(typeof(PlaceholderMessageTime))]
    [KnownType(typeof(PlaceholderOriginalRecipient))]
    [KnownType(typeof(PlaceholderOriginalSender))]
    [KnownType(typeof(PlaceholderOriginalSubject))]
    [KnownType(typeof(PlaceholderQRCode))]
    [KnownType(typeof(PlaceholderRecipientAddress))]
    [KnownType(typeof(PlaceholderRecipientShort))]
    [KnownType(typeof(PlaceholderRotatingImage))]
    [KnownType(typeof(PlaceholderRotatingText))]
    [KnownType(typeof(PlaceholderRtCloseTag))]
    [KnownType(typeof(PlaceholderRtOpenTag))]
    [KnownType(typeof(PlaceholderSenderEmailAsLink))]
    [KnownType(typeof(PlaceholderSenderPhoto))]
    [KnownType(typeof(PlaceholderSenderPhotoComplex))]
    [KnownType(typeof(PlaceholderSenderProperty))]
    [KnownType(typeof(PlaceholderSenderWebPageAsLink))]
    [KnownType(typeof(PlaceholderSenderWebPageWithHttp))]
    [KnownType(typeof(PlaceholderSendingServerName))]
    [KnownType(typeof(PlaceholderUniqueNumber))]
    [KnownType(typeof(PlaceholderAutorespondMessage))]
    [KnownType(typeof(PlaceholderUnsubscribeLink))]
    [KnownType(typeof(PlaceholderIPPhoneAsLink))]
    [KnownType(typeof(PlaceholderHomePhoneAsLink))]
    [KnownType(typeof(PlaceholderFaxAsLink))]
    [KnownType(typeof(PlaceholderPhoneAsLink))]
    [KnownType(typeof(PlaceholderMobileAsLink))]
    [CollectionDataContract(Namespace = "http://www.calnelia.com", ItemName = "Placeholder")]
    public class PlaceholdersCollection : IEnumerable<IPlaceholderDesc>
    {
        // Items keep insertion order; nulls and duplicates are stored as given.
        List<IPlaceholderDesc> m_data = new List<IPlaceholderDesc>();
        
        public PlaceholdersCollection() { }
        // A null sequence leaves the collection empty instead of throwing.
        public PlaceholdersCollection(IEnumerable<IPlaceholderDesc> placeholders)
        {
            if (placeholders != null)
            {
                foreach (var placeholder in placeholders)
                    Add(placeholder);
            }
        }
        // Appends without touching ID, so numbering happens only through
        // PlaceholdersCollectionEx.Add; the collection data contract also needs this public Add to
        // refill the list on deserialization.
        public void Add(IPlaceholderDesc placeholder)
        {
            m_data.Add(placeholder);
        }
        public IEnumerator<IPlaceholderDesc> GetEnumerator()
        {
            return m_data.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.
          GetEnumerator()
        {
            return m_data.GetEnumerator();
        }
    }

    public class PlaceholdersCollectionEx
    {
        private PlaceholdersCollection m_placeholdersCollection;

        /// <summary>
        /// Keeps a reference, not a copy, so additions land in the caller's collection; a null
        /// argument makes every later Add throw.
        /// </summary>
        public PlaceholdersCollectionEx(PlaceholdersCollection placeholdersCollection)
        {
            m_placeholdersCollection = placeholdersCollection;
        }

        public void Add(IPlaceholderDesc placeholder)
        {
            // Only complex placeholders are renumbered, and it is the passed object itself that is
            // modified.
            if (placeholder.IsComplex)
            {
                placeholder.ID = NextPlaceHolderID(placeholder.DisplayName);
            }

            m_placeholdersCollection.Add(placeholder);
        }

        /// <summary>
        /// Returns one more than the highest ID among placeholders with this display name, or 1 if
        /// none match; gaps are not reused, so IDs 1 and 3 give 4. The placeholder being added is
        /// not in the list yet and does not count.
        /// </summary>
        private int NextPlaceHolderID(string strDisplayName)
        {
            int nRet = 1;
            var listPlaceholders = m_placeholdersCollection.Where(x => x.DisplayName == strDisplayName);
            if (listPlaceholders != null)
            {
                foreach (var item in listPlaceholders)
                {
                    if (item.ID >= nRet)
                    {
                        nRet = item.ID + 1;
                    }
                }
            }

            return nRet;
        }
    }
}
