/*
 * Builds a set of mail placeholders through PlaceholdersCollectionEx and prints the mail formats
 * each one exists in. It then writes the set to the XML file named by the only argument with
 * DataContractSerializer and reads it back. Next it steps a two-page wizard until OnFinish raises
 * its flag, and last it runs a filtered search in an items picker and waits until the picker
 * reports it is loaded. With any argument count other than one it prints usage and returns 1;
 * otherwise it returns 0.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using C2Wpf.Controls.ViewModels;
using ER.Shared.Common;
using ER.Shared.Common.Blacklists;
using ER.Shared.Placeholders;

namespace C2Wpf.Example
{
    /// <summary>
    /// A wizard page whose Validate always returns true, so CommandNext never holds the wizard on
    /// it.
    /// </summary>
    internal class ExamplePage : IWizardPageViewModel
    {
        public ExamplePage(string strDisplayName) { DisplayName = strDisplayName; }
        public string DisplayName { get; private set; }
        public bool Validate() { return true; }
    }

    internal class ExampleWizard : C2WizardViewModel
    {
        /// <summary>
        /// Set only by OnFinish; the loop in Main runs until it turns true, so a wizard that never
        /// reaches OnFinish would loop forever.
        /// </summary>
        public bool IsFinished;
        public ExampleWizard()
        {
            Pages.Add(new ExamplePage("Choose recipients"));
            Pages.Add(new ExamplePage("Confirm"));
        }
        public override void OnFinish() { IsFinished = true; }
    }

    internal class FruitSource : CtrlItemsPickerViewModel.IDataSource
    {
        public Task<IList> GetItemsAsync(string filter, CancellationToken cancellationToken)
        {
            // An empty or null filter returns all five names; "an" keeps banana, mango and orange,
            // since Contains matches anywhere in the name.
            return Task.FromResult<IList>(new[] {"apple", "banana", "cherry", "mango", "orange"}.Where(x => string.IsNullOrEmpty(filter) || x.Contains(filter)).ToList());
        }
    }

    internal static class Program
    {
        private static async Task<int> Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: dotnet run --project example -- <placeholders.xml>");
                return 1;
            }
            // A template's placeholders, numbered, saved and loaded.
            var placeholders = new PlaceholdersCollection();
            // Adds go through the wrapper into placeholders, the collection that is later
            // serialized; the two counters and the date/time placeholder get their numbers on the
            // way in.
            var template = new PlaceholdersCollectionEx(placeholders);
            template.Add(new PlaceholderCounter());
            template.Add(new PlaceholderCounter {ResetMode = PlaceholderCounter.EnumResetMode.daily});
            template.Add(new PlaceholderDateTime());
            template.Add(new PlaceholderSenderProperty("{Company}"));
            var qrCode = new PlaceholderQRCode {TemplateContent = "Visit {Company}"};
            // The QR code keeps its own container for the placeholder that its TemplateContent
            // refers to, and that container is saved with it.
            qrCode.PlaceholdersContainer.Add(new PlaceholderSenderProperty("Company"));
            template.Add(qrCode);
            template.Add(new PlaceholderUnsubscribeLink {Blacklist = new BlacklistDesc {Name = "Newsletter"}});
            var formats = new[] {EnumMailFormat.AutomaticallyDetect, EnumMailFormat.PlainText, EnumMailFormat.Html, EnumMailFormat.Rtf};
            // ExistInFormat serves as the Where predicate, so each line lists only the formats
            // that placeholder reports true for.
            foreach (var placeholder in placeholders)
                Console.WriteLine(placeholder.Tag + ": " + string.Join(", ", formats.Where(placeholder.ExistInFormat)));
            // The serializer is built for the collection type, and the placeholder classes are
            // resolved through the collection's KnownType attributes.
            var serializer = new DataContractSerializer(typeof(PlaceholdersCollection));
            // File.Create replaces an existing file, so each run writes the placeholders afresh
            // before reading them back.
            using (var stream = File.Create(args[0]))
                serializer.WriteObject(stream, placeholders);
            using (var stream = File.OpenRead(args[0]))
                foreach (var placeholder in (PlaceholdersCollection)serializer.ReadObject(stream))
                    Console.WriteLine("Read back: " + placeholder.Tag);
            // A wizard of two pages run to its finish.
            var wizard = new ExampleWizard();
            // The caption reads "Next >>" on the first page and "Finish" on the last; CommandNext
            // on the last page calls OnFinish, which ends the loop.
            while (!wizard.IsFinished)
            {
                Console.WriteLine("Wizard page: " + wizard.SelectedPage.DisplayName + " [" + wizard.NextButtonCaption + "]");
                wizard.CommandNext.Execute(null);
            }
            Console.WriteLine("Wizard finished");
            // A picker searching a small source with a filter.
            var picker = new CtrlItemsPickerViewModel(new FruitSource()) {FilterText = "an"};
            var loadedItems = new TaskCompletionSource<bool>();
            // The handler is attached before the search starts so that a load finishing inside
            // Execute is not missed; TrySetResult ignores later notifications.
            picker.PropertyChanged += (sender, e) => { if (picker.IsLoaded) loadedItems.TrySetResult(true); };
            picker.CommandSearch.Execute(null);
            await loadedItems.Task;
            // The source returns strings, so Cast<string> holds; with the filter "an" this prints
            // banana, mango, orange.
            Console.WriteLine("Items found for \"an\": " + string.Join(", ", picker.Items.Cast<string>()));
            return 0;
        }
    }
}
