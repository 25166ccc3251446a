/*
 * Checks the placeholder descriptors: their tags and numbering, cloning, the mail formats each one
 * exists in, and saving and loading a whole collection. PlaceholdersCollectionEx numbers complex
 * placeholders as they are added. The round-trip check builds one instance of every type listed in
 * the collection's KnownType attributes through Create, serializes the collection with
 * DataContractSerializer and compares what comes back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ER.Shared.Common;
using ER.Shared.Common.Blacklists;
using ER.Shared.Placeholders;
using Xunit;

namespace C2Wpf.Tests
{
    public class ERSharedPlaceholdersTests
    {
        [Fact]
        public void Descriptor_TagCarriesIdAboveZero_AndCloneKeepsIt()
        {
            var counter = new PlaceholderCounter {ResetMode = PlaceholderCounter.EnumResetMode.daily};
            // ID 0 leaves the number out of the tag; after ID = 3 the tag becomes "{Counter 3}".
            Assert.Equal("{Counter}", counter.Tag);
            counter.ID = 3;
            Assert.Equal("{Counter 3}", counter.Tag);
            Assert.True(counter.IsComplex);

            var clone = (PlaceholderCounter)counter.Clone();
            Assert.Equal("{Counter 3}", clone.Tag);
            Assert.Equal(PlaceholderCounter.EnumResetMode.daily, clone.ResetMode);

            // The constructor takes the braced tag; DisplayName is the same text without the
            // braces.
            var company = new PlaceholderSenderProperty("{Company}");
            Assert.Equal("Company", company.DisplayName);
            Assert.Equal("{Company}", company.Clone().Tag);
            Assert.False(company.IsComplex);

            // A placeholder that is not complex keeps its ID and settings in the copy too.
            Assert.Equal("{Autorespond message 2}", new PlaceholderAutorespondMessage {ID = 2}.Clone().Tag);
            var attachments = (PlaceholderMessageAttachmentsFilenames)new PlaceholderMessageAttachmentsFilenames
            {
                Mode = PlaceholderMessageAttachmentsFilenames.EnumMode.OnlyName,
                Formatting = EnumTextualPlaceholderFormatting.UpperCase, ID = 1
            }.Clone();
            Assert.Equal(PlaceholderMessageAttachmentsFilenames.EnumMode.OnlyName, attachments.Mode);
            Assert.Equal(EnumTextualPlaceholderFormatting.UpperCase, attachments.Formatting);
            Assert.Equal("{Attachment filenames 1}", attachments.Tag);
        }

        [Fact]
        public void ExistInFormat_FollowsEachFamily()
        {
            EnumMailFormat[] formats =
            {
                EnumMailFormat.AutomaticallyDetect, EnumMailFormat.PlainText, EnumMailFormat.Html, EnumMailFormat.Rtf
            };
            Func<IPlaceholderDesc, bool[]> exists = x => formats.Select(x.ExistInFormat).ToArray();

            // QR code exists only in Html; counter in every format but Rtf; unsubscribe link in
            // every format but automatic detection.
            Assert.Equal(new[] {false, false, true, false}, exists(new PlaceholderQRCode()));
            Assert.Equal(new[] {true, true, true, false}, exists(new PlaceholderCounter()));
            Assert.Equal(new[] {false, true, true, true}, exists(new PlaceholderUnsubscribeLink()));
            // EnumMailFormat.Text is accepted as well, outside the four formats listed above.
            Assert.True(new PlaceholderCounter().ExistInFormat(EnumMailFormat.Text));

            // A callback replaces the generic placeholder's own list.
            var generic = new PlaceholderDateTimeGeneric("Due date", null, x => x == EnumMailFormat.Rtf);
            Assert.Equal(new[] {false, false, false, true}, exists(generic));
        }

        [Fact]
        public void GenericDateTime_CloneKeepsTypeNameAndFormat()
        {
            // CustomData is passed through the constructor, and the clone must carry it along with
            // Format and ID.
            var generic = new PlaceholderDateTimeGeneric("Due date", new byte[] {7}) {Format = "yyyy-MM-dd", ID = 2};

            var clone = generic.Clone();

            Assert.IsType<PlaceholderDateTimeGeneric>(clone);
            Assert.Equal("{Due date 2}", clone.Tag);
            Assert.Equal("yyyy-MM-dd", ((PlaceholderDateTimeGeneric)clone).Format);
            Assert.Equal(new byte[] {7}, ((PlaceholderDateTimeGeneric)clone).CustomData);
            Assert.False(clone.IsComplex);
        }

        [Fact]
        public void CollectionEx_NumbersComplexPlaceholdersPerDisplayName()
        {
            var collection = new PlaceholdersCollection(new IPlaceholderDesc[]
            {
                new PlaceholderCounter {ID = 1}, new PlaceholderCounter {ID = 3}
            });
            // Numbering continues after the highest existing ID per display name: counters 1 and 3
            // exist, so a new counter gets 4.
            var collectionEx = new PlaceholdersCollectionEx(collection);

            var counter = new PlaceholderCounter();
            var dateTime = new PlaceholderDateTime();
            var company = new PlaceholderSenderProperty("Company") {ID = 5};
            collectionEx.Add(counter);
            collectionEx.Add(dateTime);
            collectionEx.Add(company);

            // The gap at 2 is not reused; the non-complex placeholder keeps its own ID.
            Assert.Equal("{Counter 4}", counter.Tag);
            // No date/time placeholder existed, so numbering starts at 1.
            Assert.Equal("{Current date/time 1}", dateTime.Tag);
            Assert.Equal(5, company.ID);
            // Adds through the wrapper land in the wrapped collection: 2 existing plus 3 added
            // give 5.
            Assert.Equal(5, collection.Count());
        }

        [Fact]
        public void Collection_SavedAndLoaded_KeepsEveryKnownType()
        {
            var collection = new PlaceholdersCollection();
            var collectionEx = new PlaceholdersCollectionEx(collection);
            // Every known type is covered, so a type added to the attributes without serialization
            // support fails here.
            foreach (var known in typeof(PlaceholdersCollection).GetCustomAttributes<KnownTypeAttribute>())
                collectionEx.Add(Create(known.Type));

            var serializer = new DataContractSerializer(typeof(PlaceholdersCollection));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, collection);
            // Rewinds the stream so ReadObject starts at the beginning of what was just written.
            stream.Position = 0;
            var loaded = (PlaceholdersCollection)serializer.ReadObject(stream);

            // Type name and tag are compared in order, which checks that types, IDs and order all
            // survive the round trip.
            Assert.Equal(collection.Select(x => x.GetType().Name + x.Tag), loaded.Select(x => x.GetType().Name + x.Tag));
            Assert.Equal(PlaceholderCounter.EnumResetMode.monthly, loaded.OfType<PlaceholderCounter>().Single().ResetMode);
            Assert.Equal("yyyy", loaded.OfType<PlaceholderDateTime>().Single().Format);
            var generic = loaded.OfType<PlaceholderDateTimeGeneric>().Single();
            Assert.Equal(new byte[] {1, 2}, generic.CustomData);
            Assert.Equal("dd.MM.", generic.Format);
            var qrCode = loaded.OfType<PlaceholderQRCode>().Single();
            Assert.Equal("Call {Company}", qrCode.TemplateContent);
            Assert.Equal(new[] {"{Company}"}, qrCode.PlaceholdersContainer.Select(x => x.Tag));
            var unsubscribe = loaded.OfType<PlaceholderUnsubscribeLink>().Single();
            Assert.Equal("Newsletter", unsubscribe.Blacklist.Name);
            Assert.Equal("Unsubscribe", unsubscribe.LinkText);
        }

        /// <summary>
        /// Non-default settings are given wherever a type has them, so the round trip shows they
        /// are saved; the remaining types need a public parameterless constructor for Activator.
        /// </summary>
        private static IPlaceholderDesc Create(Type type)
        {
            if (type == typeof(PlaceholderDateTimeGeneric))
                return new PlaceholderDateTimeGeneric("Due date", new byte[] {1, 2}) {Format = "dd.MM."};
            if (type == typeof(PlaceholderSenderProperty))
                return new PlaceholderSenderProperty("{Company}");
            if (type == typeof(PlaceholderCounter))
                return new PlaceholderCounter {ResetMode = PlaceholderCounter.EnumResetMode.monthly};
            if (type == typeof(PlaceholderDateTime))
                return new PlaceholderDateTime {Format = "yyyy"};
            if (type == typeof(PlaceholderQRCode))
            {
                var qrCode = new PlaceholderQRCode {TemplateContent = "Call {Company}"};
                qrCode.PlaceholdersContainer.Add(new PlaceholderSenderProperty("Company"));
                return qrCode;
            }
            if (type == typeof(PlaceholderUnsubscribeLink))
                return new PlaceholderUnsubscribeLink
                {
                    Blacklist = new BlacklistDesc {Name = "Newsletter"}, LinkText = "Unsubscribe"
                };
            return (IPlaceholderDesc)Activator.CreateInstance(type);
        }
    }
}
