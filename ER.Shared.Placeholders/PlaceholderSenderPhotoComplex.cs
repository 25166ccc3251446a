/*
 * Photo placeholder with a picture dimension choice plus a width and a height; all three are
 * serialized and carried over by Clone along with the ID. It shares the display name "Photo" with
 * the plain photo placeholder, so both produce "{Photo 1}" for ID 1, and it too appears only in
 * HTML mail.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ER.Shared.Common;

namespace ER.Shared.Placeholders
{
    [DataContract(Namespace = "http://www.calnelia.com")]
    [Serializable]
    public class PlaceholderSenderPhotoComplex : PlaceholderBase
    {
        private EnumPictureDimensions m_photoDimensions;

        [DataMember]
        public EnumPictureDimensions PhotoDimensions
        {
            get => m_photoDimensions;
            set => m_photoDimensions = value;
        }

        /// <summary>
        /// Width and height both start at 0 until they are set.
        /// </summary>
        private int m_width;

        [DataMember]
        public int Width
        {
            get => m_width;
            set => m_width = value;
        }

        private int m_height;

        [DataMember]
        public int Height
        {
            get => m_height;
            set => m_height = value;
        }

        public override string DisplayName => "Photo";

        public override IPlaceholderDesc Clone()
        {
            return new PlaceholderSenderPhotoComplex
            {
                PhotoDimensions = PhotoDimensions,
                Width = Width,
                Height = Height,
                ID = ID
            };
        }

        public override bool ExistInFormat(EnumMailFormat format)
        {
            return format == EnumMailFormat.Html;
        }

        [Browsable(false)]
        public override bool IsComplex => true;
    }
}
