using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight;
using Belvinix.Common.Classes;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Ninject.Infrastructure.Language;

namespace Belvinix.Common.ViewModel
{
	/// <summary>
	///     Base of the viewmodel classes.
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged, IConfirmNavigationRequest, INavigationAware
	{
		/// <summary>
		///     A layer to show windows.
		/// </summary>
		protected IChildWindowService ChildWindowService;

		/// <summary>
		///     A method to handle some views easier e.g. for exporters.
		/// </summary>
		protected IPsmProxy PsmProxy;

		/// <summary>
		///     The navigation service.
		/// </summary>
		protected INavigationService NavigationService;

		/// <summary>
		///     The navigation context of the current view.
		/// </summary>
		protected NavigationContext NavigationContext;

		/// <summary>
		///     Defines if the view is busy (data loading).
		/// </summary>
		private bool _isBusy;

		/// <summary>
		/// An action called on the home screen is loaded.
		/// </summary>
		protected Action<object> HomeScreenLoadedAction;

		/// <summary>
		///     Contains all localized strings.
		/// </summary>
		private Strings _strings;

		/// <summary>
		///     A service for logging.
		/// </summary>
		protected ILoggingService LoggingService;

		/// <summary>
		/// A repository used as a reference to ask for saving
		/// </summary>
		private IRepository _interceptRepository;

		#region abstract methods

		/// <summary>
		///     Initially loads the data.
		/// </summary>
		/// <returns></returns>
		public abstract Task LoadData();

		#endregion

		#region properties

		/// <summary>
		///     Contains all localized strings.
		/// </summary>
		public Strings Strings
		{
			get { return _strings; }
			set
			{
				if(_strings == value)
					return;
				_strings = value;
				OnPropertyChanged("Strings");
			}
		}

		/// <summary>
		///     Defines if the view is busy (data loading).
		/// </summary>
		public virtual bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				if(_isBusy == value)
					return;
				_isBusy = value;
				OnPropertyChanged("IsBusy");
			}
		}

		/// <summary>
		///     Gets a value indicating whether the control is in design mode (running in Blend or Visual Studio).
		/// </summary>
		public bool IsInDesignMode
		{
			get { return GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Called when [deactivated].
		/// </summary>
		protected virtual void OnDeactivated()
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ViewModelBase" /> class.
		/// </summary>
		protected ViewModelBase()
		{
			// init strings
			if(IsInDesignMode)
				Strings = new Strings();
			else
				Strings = BelvinixInject.Get<Strings>();

			// In design mode no services are resolved and these fields stay null. Only Strings is
			// set.
			if(!IsInDesignMode)
			{
				ChildWindowService = BelvinixInject.Get<IChildWindowService>();
				PsmProxy = BelvinixInject.Get<IPsmProxy>();
				NavigationService = BelvinixInject.Get<INavigationService>();
				LoggingService = BelvinixInject.Get<ILoggingService>();
			}
		}

		/// <summary>
		/// Registers the home screen loaded event.
		/// </summary>
		protected void RegisterHomePanelEvents()
		{
			// The action is kept in a field for two reasons. Prism subscriptions hold delegates
			// weakly by default, and Unsubscribe in OnNavigatedFrom needs the same instance.
			HomeScreenLoadedAction = async o =>
			{
				await LoadData();
			};

			BelvinixInject.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Subscribe(HomeScreenLoadedAction);
		}

		#region notify on property change methods

		/// <summary>
		///     Occurs when a view property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     Notifies the view about a property changed event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Exceptions from handlers or trigger methods are logged, not rethrown, so a failing
			// trigger never breaks the setter that raised it.
			try
			{
				//fire the NotifyOnPropertyChanged event
				if(PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

				// activate the trigger method if anywhere defined
				OnPropertyChangedFired(propertyName);
			}
			catch(Exception ex)
			{
				BelvinixInject.Get<ILoggingService>().Log(ex);
			}
		}

		/// <summary>
		///     Notifies the view with a typed generic expression about a property changed event.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="expr">The expr.</param>
		protected void OnPropertyChanged<T>(Expression<Func<T>> expr)
		{
			// The body must be a member access such as () => Name. Any other expression shape
			// throws InvalidCastException.
			var propertyName = ((MemberExpression)expr.Body).Member.Name;
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		///     Called when [property changed fired].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected virtual void OnPropertyChangedFired(string propertyName)
		{
			if(IsInDesignMode)
				return;
			// propertyName must name a public property of the concrete type. Any failure here ends
			// up in the catch of OnPropertyChanged.
			var prop = GetType().GetProperty(propertyName);
			if(prop.HasAttribute(typeof(TriggerMethodAttribute)))
				foreach(var attribute in prop.GetCustomAttributes<TriggerMethodAttribute>())
				{
					if(attribute == null)
						continue;
					// The first method with that name wins, so overloads are ambiguous. A missing
					// name throws InvalidOperationException.
					var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(x => x.Name == attribute.MethodName);
					// The property value is passed only when the method takes parameters and the
					// attribute asks for it. Otherwise the method is invoked with no arguments.
					if(method.GetParameters().Any() && attribute.PassValueToMethod)
						method.Invoke(this, new[] { prop.GetValue(this) });
					else
						method.Invoke(this, null);
				}
		}

		#endregion

		/// <summary>
		///     Occurs when a request to close the view was made.
		/// </summary>
		public event EventHandler<RequestCloseEventArgs> CloseRequested;

		/// <summary>
		///     Called when [close requested].
		/// </summary>
		/// <param name="dialogResult">The dialog result.</param>
		protected void OnCloseRequested(bool? dialogResult)
		{
			if(CloseRequested != null)
				CloseRequested(this, new RequestCloseEventArgs(dialogResult));
		}

		/// <summary>
		///     Sets the navigation intercept repository.
		/// </summary>
		/// <param name="repository">The repository which is used to ask for saving. If null, no asking is done.</param>
		protected void SetNavigationInterceptRepository(IRepository repository)
		{
			_interceptRepository = repository;
		}

		#endregion

		#region navigation methods

		/// <summary>
		///     Called when [navigated to].
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public virtual void OnNavigatedTo(NavigationContext navigationContext)
		{
			NavigationContext = navigationContext;
			// Not awaited: navigation completes before loading finishes, and loading errors are
			// not observed here. Use OnNavigatedToAsync to wait.
			LoadData();
		}

		/// <summary>
		///     Called when [navigated to].
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public async Task OnNavigatedToAsync(NavigationContext navigationContext)
		{
			NavigationContext = navigationContext;
			await LoadData();
		}

		/// <summary>
		/// Is called on each navigation to check if it is a target for the viewmodel.
		/// </summary>
		/// <param name="navigationContext"></param>
		/// <returns></returns>
		public virtual bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Always true, so Prism reuses the existing view for every navigation to it.
			return true;
		}

		/// <summary>
		///     Called when [navigated from].
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public virtual void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// no longer listen for load requests
			if(HomeScreenLoadedAction != null)
				BelvinixInject.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Unsubscribe(HomeScreenLoadedAction);

			// Called only after unsubscribing, so a home screen load cannot reload a view that is
			// being left.
			OnDeactivated();
		}

		/// <summary>
		/// Gets whether the session has changes which has to be controlled before the viewmodel is moved away.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		/// <param name="continuationCallback">The callback. As a boolean parameter, must be called with <code>true</code> if the viewmodel may be moved away, with <code>false</code> otherwise.</param>
		public async void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// With no repository or no pending changes, navigation is allowed at once without a
			// dialog. Only this path checks the callback for null.
			if(_interceptRepository == null || !_interceptRepository.HasChanges())
			{
				if(continuationCallback != null)
					continuationCallback(true);
				return;
			}

			// The method returns to Prism at this await, and the callback is invoked later. A null
			// answer falls through to the last branch and keeps the view.
			var answer = await ChildWindowService.ShowInterceptNavigationWindowAsync();
			if(answer == Classes.InterceptNavigationAnswer.SaveAndContinue)
				try
				{
					await _interceptRepository.Save();
					// Navigation continues only after saving succeeds. If saving fails, the error
					// is shown and the view stays with its changes.
					continuationCallback(true);
				}
				catch(Exception ex)
				{
					ChildWindowService.ShowSavingErrorWindow(ex);
					continuationCallback(false);
				}
			else if(answer == Classes.InterceptNavigationAnswer.RejectAndContinue)
			{
				// Changes are discarded before navigation is allowed.
				_interceptRepository.Cancel();
				continuationCallback(true);
			}
			else
				continuationCallback(false);
		}

		#endregion
	}
}
