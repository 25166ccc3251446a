/*
 * Drives the control view models without any UI and asserts on their state. Small subclasses stand
 * in for pages, the wizard, a picker data source with a swappable Load delegate, a tree and its
 * nodes, so each step can be made to pass, fail or wait. Picker loads are asynchronous, so
 * WhenLoaded subscribes, starts an action and waits for IsLoaded before the asserts run. The
 * wizard covers validation, navigation and finishing; the picker covers search, clear, refresh,
 * cancel and a failing source; the rest cover lazy tree loading, dialog results and
 * ListItemCollection batching.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using C2Wpf.Controls.ViewModels;
using Xunit;

namespace C2Wpf.Tests
{
    public class C2WpfControlsTests
    {
        private class Page : IWizardPageViewModel
        {
            /// <summary>
            /// Returned by Validate, so a check can block CommandNext on this page and then let it
            /// through.
            /// </summary>
            public bool IsValid = true;

            public string DisplayName { get; set; }

            public bool Validate() { return IsValid; }
        }

        private class Wizard : C2WizardViewModel
        {
            /// <summary>
            /// Counts OnFinish calls, which shows that Finish runs once and that an empty wizard
            /// never finishes.
            /// </summary>
            public int Finished;

            public Wizard(params Page[] pages) { Pages.AddRange(pages); }

            public override void OnFinish() { Finished++; }
        }

        private class Source : CtrlItemsPickerViewModel.IDataSource2
        {
            private static readonly string[] s_items = {"apple", "banana", "mango"};

            public int Calls;
            public int ForcedLoads;

            /// <summary>
            /// Replaceable per check. The default filters three fruit names: "an" keeps banana and
            /// mango, and an empty filter keeps all three.
            /// </summary>
            public Func<string, CancellationToken, Task<IList>> Load = (strFilter, cancellationToken) =>
                Task.FromResult<IList>(s_items.Where(x => string.IsNullOrEmpty(strFilter) || x.Contains(strFilter))
                    .ToList());

            public Task<IList> GetItemsAsync(string filter, CancellationToken cancellationToken)
            {
                // Counts the normal load path; refreshes go through ForceLoadFromDataSource and
                // increase ForcedLoads instead.
                Calls++;
                return Load(filter, cancellationToken);
            }

            public Task<IList> ForceLoadFromDataSource(string filter, CancellationToken cancellationToken)
            {
                ForcedLoads++;
                return Load(filter, cancellationToken);
            }
        }

        private class Dialog : DialogViewModel
        {
        }

        private class Tree : C2TreeViewModel
        {
            public readonly TaskCompletionSource<ObservableCollection<C2TreeViewNode>> Roots =
                new TaskCompletionSource<ObservableCollection<C2TreeViewNode>>();

            /// <summary>
            /// Exposes the protected LoadedNodes so checks can compare it with what Nodes returned.
            /// </summary>
            public ObservableCollection<C2TreeViewNode> Loaded { get { return LoadedNodes; } }

            /// <summary>
            /// The roots arrive only when the check completes Roots, so the loading placeholder can
            /// be seen first.
            /// </summary>
            protected override Task<ObservableCollection<C2TreeViewNode>> LoadRootNodes() { return Roots.Task; }
        }

        private class Node : C2TreeViewNode
        {
            public Node(string strDisplayName) : base(strDisplayName)
            {
            }

            protected override Task<ObservableCollection<C2TreeViewNode>> LoadChildrenNodes()
            {
                // Every node loads exactly one child named "leaf", already completed.
                return Task.FromResult(new ObservableCollection<C2TreeViewNode> {new Node("leaf")});
            }
        }

        /// <summary>
        /// Keeps what an async void command throws, which without a context would end the process.
        /// </summary>
        private class ThrownRecorder : SynchronizationContext
        {
            public Exception Thrown;

            public override void Post(SendOrPostCallback callback, object state)
            {
                // Runs the callback inline on the posting thread and keeps any exception instead
                // of letting it escape.
                try { callback(state); }
                catch (Exception ex) { Thrown = ex; }
            }
        }

        /// <summary>
        /// Only the IsLoaded change with IsLoaded true completes the wait. The handler is removed
        /// afterwards so a later call cannot complete a stale source, and a load that never
        /// finishes fails after ten seconds.
        /// </summary>
        private static async Task WhenLoaded(CtrlItemsPickerViewModel picker, Action start)
        {
            var loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            PropertyChangedEventHandler handler = (sender, e) =>
            {
                if (e.PropertyName == "IsLoaded" && picker.IsLoaded)
                    loaded.TrySetResult(true);
            };
            picker.PropertyChanged += handler;
            start();
            await loaded.Task.WaitAsync(TimeSpan.FromSeconds(10));
            picker.PropertyChanged -= handler;
        }

        [Fact]
        public void Wizard_ValidatesMovesOnAndFinishes()
        {
            var first = new Page {DisplayName = "One"};
            var second = new Page {DisplayName = "Two"};
            var wizard = new Wizard(first, second);
            // The steps list shows the pages' display names in page order.
            Assert.Equal(new[] {"One", "Two"}, wizard.StepsListItemsSource.Cast<string>());

            first.IsValid = false;
            // Validate returns false, so Next stays on the first page and the caption stays "Next
            // >>".
            wizard.CommandNext.Execute(null);
            Assert.Same(first, wizard.SelectedPage);
            Assert.Equal("Next >>", wizard.NextButtonCaption);

            first.IsValid = true;
            wizard.CommandNext.Execute(null);
            Assert.Same(second, wizard.SelectedPage);
            Assert.Equal("Finish", wizard.NextButtonCaption);
            Assert.True(wizard.PreviousButtonEnabled);

            // Next on the last page calls OnFinish once and keeps the last page selected.
            wizard.CommandNext.Execute(null);
            Assert.Equal(1, wizard.Finished);
            Assert.Same(second, wizard.SelectedPage);
        }

        [Fact]
        public void Wizard_PreviousStopsAtFirstPage_AndEmptyWizardDoesNothing()
        {
            var wizard = new Wizard(new Page(), new Page());
            wizard.CommandNext.Execute(null);

            // Previous at index 0 stays there, so two calls from the second page end on the first
            // page.
            wizard.CommandPrevious.Execute(null);
            wizard.CommandPrevious.Execute(null);

            Assert.Equal(0, wizard.SelectedPageIndex);
            Assert.False(wizard.PreviousButtonEnabled);

            var empty = new Wizard();
            // With no pages, Next selects nothing and never calls OnFinish.
            empty.CommandNext.Execute(null);
            Assert.Null(empty.SelectedPage);
            Assert.Equal(0, empty.Finished);
        }

        [Fact]
        public async Task ItemsPicker_LoadsSearchesClearsAndRefreshes()
        {
            var source = new Source();
            var picker = new CtrlItemsPickerViewModel();

            // Assigning DataSource starts a load by itself, which is the first of the three
            // GetItemsAsync calls counted below.
            await WhenLoaded(picker, () => picker.DataSource = source);
            Assert.Equal(3, picker.Items.Count);

            picker.FilterText = "an";
            Assert.True(picker.CanSearch);
            await WhenLoaded(picker, () => picker.CommandSearch.Execute(null));
            Assert.Equal(new[] {"banana", "mango"}, picker.Items.Cast<string>());

            await WhenLoaded(picker, () => picker.CommandSearchClear.Execute(null));
            Assert.Equal(3, picker.Items.Count);
            // Clearing empties the filter, which makes CanSearch false.
            Assert.False(picker.CanSearch);
            Assert.Equal(0, source.ForcedLoads);

            await WhenLoaded(picker, () => picker.CommandRefresh.Execute(null));
            Assert.Equal(1, source.ForcedLoads);
            // Trace: the DataSource assignment, the search and the clear each call GetItemsAsync,
            // giving 3; only the refresh goes through ForceLoadFromDataSource.
            Assert.Equal(3, source.Calls);
            Assert.False(picker.IsLoading);
        }

        [Fact]
        public async Task ItemsPicker_CancelStopsLoad_AndLoadDropsRefreshWhileRunning()
        {
            var source = new Source();
            // Each load waits until its token is cancelled and then ends as cancelled.
            source.Load = (strFilter, cancellationToken) =>
            {
                var pending = new TaskCompletionSource<IList>();
                cancellationToken.Register(() => pending.TrySetCanceled(cancellationToken));
                return pending.Task;
            };
            var picker = new CtrlItemsPickerViewModel(source);

            // Everything up to the source's pending task runs inside Execute.
            picker.CommandRefresh.Execute(null);
            Assert.True(picker.IsLoading);
            // A search while the refresh is still loading is dropped: no GetItemsAsync call is
            // made.
            picker.CommandSearch.Execute(null);
            Assert.Equal(1, source.ForcedLoads);
            Assert.Equal(0, source.Calls);

            // Cancelling cancels the pending load, the picker reports loaded again, and no items
            // were added.
            await WhenLoaded(picker, () => picker.CommandCancel.Execute(null));
            Assert.False(picker.IsLoading);
            Assert.Empty(picker.Items);
        }

        [Fact]
        public async Task ItemsPicker_FailingSource_EndsLoadWithoutItems_AndNextLoadWorks()
        {
            // IMessageBoxService names WPF types, so no implementation of it loads here; without
            // one the error is dropped.
            var source = new Source();
            // Keeps the working loader so the picker can be shown to recover after the failure.
            var load = source.Load;
            source.Load = (strFilter, cancellationToken) => Task.FromException<IList>(new InvalidOperationException());
            var picker = new CtrlItemsPickerViewModel(source, null);

            // The faulted source ends the load: IsLoading goes false, IsLoaded is raised and Items
            // stays empty.
            await WhenLoaded(picker, () => picker.CommandSearch.Execute(null));

            Assert.False(picker.IsLoading);
            Assert.Empty(picker.Items);

            source.Load = load;
            await WhenLoaded(picker, () => picker.CommandSearch.Execute(null));
            Assert.Equal(3, picker.Items.Count);

            // Cancel waits for a load that fails after it; the fault stays the load's to report.
            var pending = new TaskCompletionSource<IList>();
            source.Load = (strFilter, cancellationToken) => pending.Task;
            // The recorder is installed only around the two synchronous Execute calls, so
            // continuations captured there post to it, and the previous context is restored before
            // awaiting.
            var context = SynchronizationContext.Current;
            var recorder = new ThrownRecorder();
            SynchronizationContext.SetSynchronizationContext(recorder);
            picker.CommandSearch.Execute(null);
            picker.CommandCancel.Execute(null);
            SynchronizationContext.SetSynchronizationContext(context);
            // The load fails only after cancel; the picker still reports loaded with no items, and
            // nothing was thrown through the recorder.
            await WhenLoaded(picker, () => pending.SetException(new InvalidOperationException()));
            Assert.Empty(picker.Items);
            Assert.Null(recorder.Thrown);
        }

        [Fact]
        public async Task Tree_ShowsLoadingNodeUntilLoaded()
        {
            var tree = new Tree();
            // Nodes hands back a task wrapper whose Result holds a single "Loading..." node until
            // Roots completes.
            var roots = tree.Nodes;
            Assert.Equal("Loading...", Assert.IsType<C2TreeViewNodeLoading>(roots.Result.Single()).DisplayName);

            var root = new Node("root");
            tree.Roots.SetResult(new ObservableCollection<C2TreeViewNode> {root});
            await roots.Task;

            Assert.Same(root, roots.Result.Single());
            Assert.Same(root, tree.Loaded.Single());
            // Children are not loaded until the node's Nodes property is read.
            Assert.Empty(root.LoadedNodes);

            var children = root.Nodes;
            await children.Task;
            Assert.Equal("leaf", root.LoadedNodes.Single().DisplayName);
        }

        [Fact]
        public void Dialog_OkClosesWithTrue_CancelWithFalse()
        {
            var dialog = new Dialog();
            // Ok with no handler attached must not throw; only the later calls are recorded.
            dialog.CommandOk.Execute(null);

            var results = new List<bool?>();
            dialog.OnViewModelClose += (sender, e) => results.Add(e.DialogResult);
            dialog.CommandOk.Execute(null);
            dialog.CommandCancel.Execute(null);

            Assert.Equal(new bool?[] {true, false}, results);
        }

        [Fact]
        public void ListItemCollection_NumbersBatches_RemovesAndNotifiesIsEmpty()
        {
            var collection = new ListItemCollection();
            var emptyChanges = 0;
            ((INotifyPropertyChanged)collection).PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "IsEmpty")
                    emptyChanges++;
            };
            var a = new ListItemModel("a");
            var b = new ListItemModel("b");
            var c = new ListItemModel<int>(3);
            var d = new ListItemModel<int>("four", 4);
            var e1 = new ListItemModel("e");

            collection.Add(new[] {a, b});
            collection.Add(new ListItemModel[] {c, d});
            collection.Add(new[] {e1});

            // Trace: a and b form batch 1, c and d batch 2, and the single item e gets no batch
            // number. c was built from the value 3 alone, so its Text is "3".
            Assert.Equal(new int?[] {1, 1, 2, 2, null}, collection.Select(x => x.BatchID));
            Assert.Equal("3", c.Text);
            // IsEmpty is raised once per item added, not only when the collection stops being
            // empty, so five adds give 5.
            Assert.Equal(5, emptyChanges);

            collection.Remove(new[] {a});
            collection.RemoveAll(x => x.BatchID == 2);
            Assert.Equal(new[] {b, e1}, collection);
            collection.RemoveAll(x => true);
            Assert.True(collection.IsEmpty);
            // Trace: removing a adds 1, removing the two batch-2 items adds 2, and removing b and
            // e adds 2, giving 10.
            Assert.Equal(10, emptyChanges);

            Assert.Throws<ArgumentNullException>(() => collection.Add((IEnumerable<ListItemModel>)null));
            Assert.Throws<ArgumentNullException>(() => new ListItemModel<string>(null));
            // A null value is refused with ArgumentNullException, and an empty text with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new ListItemModel<int>("", 1));
        }
    }
}
