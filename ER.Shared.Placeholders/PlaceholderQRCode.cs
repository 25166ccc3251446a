/*
 * QR code image placeholder built from template text and a nested collection of placeholders. Its
 * scale, version and physical size settings start at 2, 2 and 50. It appears only in HTML mail,
 * and Clone gives the copy a new PlaceholdersCollection built from this one's container.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    public class PlaceholderQRCode : PlaceholderBase
    {
        /// <summary>
        /// A new instance starts with an empty collection rather than null.
        /// </summary>
        private PlaceholdersCollection m_placeholdersContainer = new PlaceholdersCollection();
        private int m_scale = 2;
        private int m_version = 2;
        private int m_phisicalSize = 50;

        public override string DisplayName => "QR Code image";

        [DataMember]
        public string TemplateContent { get; set; }

        [DataMember]
        public int Scale
        {
            get => m_scale;
            set => m_scale = value;
        }

        [DataMember]
        public int Version
        {
            get => m_version;
            set => m_version = value;
        }

        [DataMember]
        public int PhisicalSize
        {
            get => m_phisicalSize;
            set => m_phisicalSize = value;
        }

        [DataMember]
        [Browsable(false)]
        public PlaceholdersCollection PlaceholdersContainer
        {
            get => m_placeholdersContainer;
            set => m_placeholdersContainer = value;
        }

        public override IPlaceholderDesc Clone()
        {
            // The current container is passed to a new PlaceholdersCollection instead of handing
            // over the same reference; TemplateContent and the three numbers are carried over as
            // they are.
            return new PlaceholderQRCode
            {
                TemplateContent = TemplateContent,
                Scale = Scale,
                Version = Version,
                PhisicalSize = PhisicalSize,
                PlaceholdersContainer = new PlaceholdersCollection(m_placeholdersContainer),
                ID = ID
            };
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            // Only Html returns true; AutomaticallyDetect and PlainText both give false.
            return format == EnumMailFormat.Html;
        }

        [Browsable(false)]
        public override bool IsComplex => true;
    }
}
