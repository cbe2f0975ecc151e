/*
 * Exercises the base view model through a small subclass that opens its protected hooks to the
 * tests. The tests cover property changes that run methods named by TriggerMethod, navigation that
 * loads data and keeps parameters, and home-screen reloads that stop once the panel is left. They
 * also cover navigation confirmation and dialog close requests. Each test runs inside a
 * KernelScope, whose event aggregator and logging mock are what the base class reaches. The
 * Collection attribute makes xUnit run these tests one after another with the other tests of that
 * collection, never in parallel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Common.Enums;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace Belvinix.Tests.Common
{
    [Collection(KernelCollection.Name)]
    public class ViewModelBaseTests
    {
        /// <summary>
        /// Public wrappers reach the base class's protected members; Loads counts LoadData calls
        /// and Triggered records each value handed to NameChanged.
        /// </summary>
        private class SampleVM : ViewModelBase
        {
            private string _name;
            private int _count;

            public int Loads { get; private set; }
            public List<object> Triggered { get; } = new List<object>();

            /// <summary>
            /// Name passes its new value to NameChanged, so setting it records that value; Count
            /// names the same method without passing a value, and the failing-trigger test depends
            /// on that mismatch.
            /// </summary>
            [TriggerMethod(nameof(NameChanged), PassValueToMethod = true)]
            public string Name
            {
                get { return _name; }
                set { _name = value; OnPropertyChanged(); }
            }

            [TriggerMethod(nameof(NameChanged))]
            public int Count
            {
                get { return _count; }
                set { _count = value; OnPropertyChanged(); }
            }

            public override Task LoadData()
            {
                Loads++;
                return Task.CompletedTask;
            }

            public void WatchHomeScreen() => RegisterHomePanelEvents();
            public void Intercept(IRepository repository) => SetNavigationInterceptRepository(repository);
            public void Close(bool? result) => OnCloseRequested(result);
            /// <summary>
            /// Reads the parameters of the last navigation context; the navigation test expects
            /// null for a key that was never added.
            /// </summary>
            public object Parameter(string key) => NavigationContext.Parameters[key];

            private void NameChanged(string name) => Triggered.Add(name);
        }

        [Fact]
        public void AChangedPropertyRunsItsTriggerMethodsWithTheValueWhenAsked()
        {
            using (new KernelScope())
            {
                var vm = new SampleVM();

                vm.Name = "Muster";

                Assert.Equal(new object[] { "Muster" }, vm.Triggered);
            }
        }

        [Fact]
        public void AFailingTriggerMethodIsLoggedAndTheChangeStillAnnounced()
        {
            using (var scope = new KernelScope())
            {
                var vm = new SampleVM();
                var changes = new List<string>();
                vm.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

                // NameChanged takes a parameter, but Count does not pass its value.
                vm.Count = 3;

                // PropertyChanged still fires once for Count, nothing reaches Triggered, and the
                // failed trigger call is logged as exactly one error.
                Assert.Equal(new[] { "Count" }, changes);
                Assert.Empty(vm.Triggered);
                scope.Logging.Verify(l => l.Log(It.IsAny<Exception>(), LogLevel.Error), Times.Once);
            }
        }

        [Fact]
        public async Task NavigationLoadsTheDataAndKeepsTheParameters()
        {
            using (new KernelScope())
            {
                var vm = new SampleVM();
                var parameters = new NavigationParameters();
                parameters.Add("Mode", 1);

                // The async and the synchronous entry point each call LoadData, so Loads reaches
                // 2, and the given parameters stay readable afterwards.
                await vm.OnNavigatedToAsync(new NavigationContext(null, null, parameters));
                vm.OnNavigatedTo(new NavigationContext(null, null, parameters));

                Assert.Equal(2, vm.Loads);
                Assert.Equal(1, vm.Parameter("Mode"));
                Assert.Null(vm.Parameter("Id"));
                Assert.True(vm.IsNavigationTarget(null));
            }
        }

        [Fact]
        public void AHomePanelReloadsWhenTheHomeScreenLoadsUntilItIsLeft()
        {
            using (new KernelScope())
            {
                var vm = new SampleVM();
                vm.WatchHomeScreen();
                var homeScreenLoaded = BelvinixInject.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>();

                // Only the first publish happens while the panel is watched; OnNavigatedFrom ends
                // the subscription, so the second publish leaves Loads at 1.
                homeScreenLoaded.Publish(null);
                vm.OnNavigatedFrom(null);
                homeScreenLoaded.Publish(null);

                Assert.Equal(1, vm.Loads);
            }
        }

        [Fact]
        public void AHomePanelThatNothingElseHoldsIsCollectedAndNoLongerReloaded()
        {
            using (new KernelScope())
            {
                // made on a thread of its own, so no stack of this one still points at it
                WeakReference panel = null;
                var thread = new Thread(() =>
                {
                    var vm = new SampleVM();
                    vm.WatchHomeScreen();
                    panel = new WeakReference(vm);
                });
                thread.Start();
                thread.Join();

                // Collecting and then waiting for finalizers gives the runtime the chance to
                // reclaim the view model before the event is published.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                BelvinixInject.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Publish(null);

                // IsAlive being false shows the subscription made by WatchHomeScreen does not keep
                // the view model alive.
                Assert.False(panel.IsAlive);
            }
        }

        [Fact]
        public void NavigationAwayIsConfirmedAtOnceWhenNothingIsPending()
        {
            using (new KernelScope())
            {
                var vm = new SampleVM();
                var answers = new List<bool>();
                // With no intercept repository the request is answered true at once; with a
                // repository reporting no changes it is also answered true, and neither Save nor
                // Cancel is called.
                vm.ConfirmNavigationRequest(null, answers.Add);

                var repository = new Mock<IRepository>();
                repository.Setup(r => r.HasChanges()).Returns(false);
                vm.Intercept(repository.Object);
                vm.ConfirmNavigationRequest(null, answers.Add);

                Assert.Equal(new[] { true, true }, answers);
                repository.Verify(r => r.Save(), Times.Never);
                repository.Verify(r => r.Cancel(), Times.Never);
            }
        }

        [Fact]
        public void ADialogViewModelAsksToBeClosedWithItsResult()
        {
            using (new KernelScope())
            {
                var vm = new SampleVM();
                RequestCloseEventArgs request = null;
                vm.CloseRequested += (s, e) => request = e;

                // False rather than null is passed, so a DialogResult that was never set would
                // also fail Assert.False.
                vm.Close(false);

                Assert.False(request.DialogResult);
            }
        }
    }
}
