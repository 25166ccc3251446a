/*
 * Checks the shared MVVM helpers by driving them directly and asserting on what they record.
 * Messenger and the weak delegate types are run against Recorder, whose methods append to one log,
 * and a forced garbage collection shows that a handler whose owner object is gone no longer runs.
 * The remaining checks cover RelayCommand, property-change notification, NotifyTaskCompletion
 * across success, fault and cancel, and ObservableList's batched notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using C2Wpf.Common;
using C2Wpf.Common.Mvvm;
using Xunit;

namespace C2Wpf.Tests
{
    public class C2WpfCommonTests
    {
        private class Message
        {
        }

        private class DerivedMessage : Message
        {
        }

        /// <summary>
        /// Holds the handlers' target, so the weakly held delegates stay valid while a test runs.
        /// </summary>
        private class Recorder
        {
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// Must be set before ListenSecond runs, since that method subscribes through this
            /// field.
            /// </summary>
            public Messenger Messenger;

            public void First(Message message) { Log.Add("first " + message.GetType().Name); }
            public void Second(Message message) { Log.Add("second " + message.GetType().Name); }
            public void Derived(DerivedMessage message) { Log.Add("derived"); }
            /// <summary>
            /// Subscribes Second each time it is called, so every message it handles adds one more
            /// Second listener.
            /// </summary>
            public void ListenSecond(Message message) { Messenger.Listen<Message>(this, Second); }
            public void Run() { Log.Add("run"); }
            public void Add(int iValue) { Log.Add("add " + iValue); }
            public int Answer() { return 42; }
            public bool IsEven(int iValue) { return iValue % 2 == 0; }
        }

        private class Model : ViewModelBase
        {
            private string m_strName;

            public string Name
            {
                get { return m_strName; }
                set { SetProperty(ref m_strName, value); }
            }

            public void RefreshAll() { OnAnyPropertyChanged(); }
        }

        /// <summary>
        /// Static and never reset, so the assertion that it equals 1 holds only while RunStatic
        /// runs once per test process.
        /// </summary>
        private static int s_iStaticRuns;

        private static void RunStatic() { s_iStaticRuns++; }

        private static int Twice(int iValue) { return 2 * iValue; }

        /// <summary>
        /// The second collection reclaims objects whose finalizers ran during the first one, so
        /// weakly held owners are really gone before the next step.
        /// </summary>
        private static void Collect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Kept out of line so that the new object() owner is unreachable once this returns; the
        /// Recorder stays alive, which isolates the owner as the cause of skipping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ListenWithPassingOwner(Messenger messenger, Recorder recorder)
        {
            messenger.Listen<Message>(new object(), recorder.Second);
        }

        /// <summary>
        /// Same isolation as above: only the fresh owner object can be collected, while the
        /// method's target stays reachable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FuncWeakRef<int> FuncWithPassingOwner(Recorder recorder)
        {
            return new FuncWeakRef<int>(new object(), recorder.Answer);
        }

        [Fact]
        public void Messenger_CallsListenersInOrder_ByStaticMessageType()
        {
            var recorder = new Recorder();
            var messenger = MessengerFactory.Default;
            messenger.Listen<Message>(recorder, recorder.First);
            messenger.Listen<Message>(recorder, recorder.Second);
            messenger.Listen<DerivedMessage>(recorder, recorder.Derived);

            messenger.Send<Message>(new DerivedMessage());
            messenger.Send(new DerivedMessage());

            Assert.Equal(new[] {"first DerivedMessage", "second DerivedMessage", "derived"}, recorder.Log);
        }

        [Fact]
        public void Messenger_SkipsHandlerWhoseOwnerWasCollected_AndTakesListenDuringSend()
        {
            var recorder = new Recorder();
            var messenger = new Messenger();
            // This listener's owner is a throwaway object, so after Collect only First still runs.
            ListenWithPassingOwner(messenger, recorder);
            messenger.Listen<Message>(recorder, recorder.First);
            Collect();

            messenger.Send(new Message());

            Assert.Equal(new[] {"first Message"}, recorder.Log);

            // A handler that listens during Send adds a listener for the next message.
            recorder.Messenger = messenger;
            // Trace: the second Send logs first and subscribes Second without calling it; the
            // third logs first and then second, so a listener added during a Send waits for the
            // next message.
            messenger.Listen<Message>(recorder, recorder.ListenSecond);
            messenger.Send(new Message());
            messenger.Send(new Message());
            Assert.Equal(new[] {"first Message", "first Message", "first Message", "second Message"}, recorder.Log);
        }

        [Fact]
        public void WeakDelegates_RunStaticAndLiveMethods_AndSkipCollectedOwner()
        {
            var recorder = new Recorder();
            // A static method has no target to hold weakly, so it always runs.
            new ActionWeakRef(RunStatic).Execute();
            new ActionWeakRef(recorder.Run).Execute();
            new ActionWeakRef<int>(recorder.Add).Execute(5);

            Assert.Equal(1, s_iStaticRuns);
            Assert.Equal(new[] {"run", "add 5"}, recorder.Log);
            Assert.Equal(42, new FuncWeakRef<int>(recorder.Answer).Execute());
            Assert.Equal(8, new FuncWeakRef<int, int>(Twice).Execute(4));
            // An empty FuncWeakRef returns default(int), which is 0.
            Assert.Equal(0, new FuncWeakRef<int>().Execute());

            var orphan = FuncWithPassingOwner(recorder);
            Collect();
            // The owner was collected, so Execute skips the call and returns default(int) instead
            // of 42.
            Assert.Equal(0, orphan.Execute());

            var desc = new WeakRefDesc(recorder, typeof(Recorder).GetMethod("Run"), new WeakReference(recorder));
            Assert.True(desc.ValidForExecution);
            desc.Clear();
            Assert.False(desc.ValidForExecution);
        }

        [Fact]
        public void RelayCommand_ExecutesAction_AndAsksPredicate()
        {
            var recorder = new Recorder();
            var command = new RelayCommand(recorder.Run);
            // IsEven decides CanExecute only; Execute(3) still runs Add, as the log shows.
            var commandOfInt = new RelayCommand<int>(recorder.Add, recorder.IsEven);

            command.Execute(null);
            commandOfInt.Execute(3);

            Assert.Equal(new[] {"run", "add 3"}, recorder.Log);
            Assert.True(command.CanExecute(null));
            Assert.True(commandOfInt.CanExecute(4));
            Assert.False(commandOfInt.CanExecute(3));
            Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
        }

        [Fact]
        public void BindableBase_RaisesOnlyOnChange_AndEmptyNameForAll()
        {
            var model = new Model();
            var names = new List<string>();
            model.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            model.Name = "a";
            model.Name = "a";
            model.Name = "b";
            model.RefreshAll();

            Assert.Equal(new[] {"Name", "Name", ""}, names);
            Assert.Equal("b", model.Name);
        }

        /// <summary>
        /// Subscribes before completing the task so no notification is lost.
        /// RunContinuationsAsynchronously keeps the awaiting code from resuming inside the event
        /// handler, and WaitAsync throws TimeoutException after ten seconds instead of hanging.
        /// </summary>
        private static async Task<List<string>> CompleteAndWatch(NotifyTaskCompletion<int> watcher, Action complete,
            string strLastProperty)
        {
            var names = new List<string>();
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            watcher.PropertyChanged += (sender, e) =>
            {
                names.Add(e.PropertyName);
                if (e.PropertyName == strLastProperty)
                    done.TrySetResult(true);
            };
            complete();
            await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
            return names;
        }

        [Fact]
        public async Task NotifyTaskCompletion_GivesFallbackUntilSuccess_ThenResult()
        {
            var source = new TaskCompletionSource<int>();
            // While the task is pending, Result returns the fallback -1.
            var watcher = new NotifyTaskCompletion<int>(source.Task, -1);
            Assert.Equal(-1, watcher.Result);
            Assert.False(watcher.IsCompleted);

            var names = await CompleteAndWatch(watcher, () => source.SetResult(5), "Result");

            // Notifications arrive in this order, with Result last; CompleteAndWatch waits for
            // "Result" for that reason.
            Assert.Equal(new[] {"Status", "IsCompleted", "IsSuccessfullyCompleted", "Result"}, names);
            Assert.Equal(5, watcher.Result);
            Assert.True(watcher.IsSuccessfullyCompleted);
            // A task that has already completed yields its result at once.
            Assert.Equal(7, new NotifyTaskCompletion<int>(Task.FromResult(7)).Result);
        }

        [Fact]
        public async Task NotifyTaskCompletion_ReportsFaultAndCancel_KeepingFallback()
        {
            var faulting = new TaskCompletionSource<int>();
            var faulted = new NotifyTaskCompletion<int>(faulting.Task, -1);
            var names = await CompleteAndWatch(faulted,
                () => faulting.SetException(new InvalidOperationException("broken")), "Exception");

            Assert.Equal(new[] {"Status", "IsCompleted", "IsFaulted", "Exception"}, names);
            Assert.True(faulted.IsFaulted);
            // Exception wraps the thrown exception, so the original is found in InnerException,
            // while Result keeps the fallback.
            Assert.IsType<InvalidOperationException>(faulted.Exception.InnerException);
            Assert.Equal(-1, faulted.Result);

            var cancelling = new TaskCompletionSource<int>();
            var cancelled = new NotifyTaskCompletion<int>(cancelling.Task);
            names = await CompleteAndWatch(cancelled, () => cancelling.SetCanceled(), "IsCanceled");

            Assert.Equal(new[] {"Status", "IsCompleted", "IsCanceled"}, names);
            // No fallback was given, so a cancelled task leaves Result at default(int), 0.
            Assert.Equal(0, cancelled.Result);
        }

        [Fact]
        public void ObservableList_SendsOneResetForRange_AndRefusesNull()
        {
            var list = new ObservableList<int>(new[] {1});
            var actions = new List<NotifyCollectionChangedAction>();
            list.CollectionChanged += (sender, e) => actions.Add(e.Action);

            // Trace: [1] plus 2, 3, 4 gives [1,2,3,4]; removing the even numbers gives [1,3];
            // adding 5 gives [1,3,5]. Each range call raises one Reset, and the single Add raises
            // Add.
            list.AddRange(new[] {2, 3, 4});
            list.RemoveAll(x => x % 2 == 0);
            list.Add(5);

            Assert.Equal(new[] {1, 3, 5}, list);
            Assert.Equal(new[]
            {
                NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Reset,
                NotifyCollectionChangedAction.Add
            }, actions);
            // ParamName must match the argument names "items" and "predicate".
            Assert.Equal("items", Assert.Throws<ArgumentNullException>(() => list.AddRange(null)).ParamName);
            Assert.Equal("predicate", Assert.Throws<ArgumentNullException>(() => list.RemoveAll(null)).ParamName);
        }
    }
}
