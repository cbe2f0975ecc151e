/*
 * Opens each child window by building a view model whose dependencies come from BelvinixInject,
 * pairing it with its view inside a BelvinixWindow owned by the main window, and showing it. Each
 * method returns the task of a TaskCompletionSource that completes only inside the view model's
 * CloseRequested handler, so a caller awaiting it resumes after the window has been closed.
 */
using System.Threading.Tasks;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Belvinix.Client.Modules.UserModule.Views;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.UserModule.ChildWindowService
{
  public class UserChildWindowService : IUserChildWindowService
  {

    #region IUserChildWindowService Members
    public Task<string> ShowPasswordWindow( int userId, bool isStatisticsPassword, bool isNewUser)
    {
      TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
      var vm = new AskPasswordVM(userId, isStatisticsPassword, isNewUser, BelvinixInject.Get<IUserRepository>());
      var userPasswordWindow = new AskPassword();

      IChildWindowService service = BelvinixInject.Get<IChildWindowService>();
      var window = new BelvinixWindow(service.MainWindow, userPasswordWindow, vm, "");

      window.Show();


      vm.CloseRequested += (s, e) =>
      {
        window.Close();
        // DialogResult is nullable, so only an explicit true yields vm.Hash; false or null both
        // complete the task with null.
        if (e.DialogResult == true)
          tcs.SetResult(vm.Hash);
        else
          tcs.SetResult(null);
      };

      return tcs.Task;
    }


    /// <summary>
    /// The returned task carries no value: it completes with null on every close, whatever the
    /// dialog outcome.
    /// </summary>
    public Task EditTodo(int id)
    {
      TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
      TodoDetailVM vm = new TodoDetailVM(id, BelvinixInject.Get<IUserRepository>(), BelvinixInject.Get<IAuthService>(), BelvinixInject.Get<IEntityFactory>(), BelvinixInject.Get<IPatientChildWindowService>(), BelvinixInject.Get<ILanguageService>());
      TodoDetail view = new TodoDetail(vm);

      IChildWindowService service = BelvinixInject.Get<IChildWindowService>();
      var window = new BelvinixWindow(service.MainWindow, view, vm, "");

      window.Show();

      vm.CloseRequested += (s, e) =>
      {
        window.Close();
        
        tcs.SetResult(null);
      };

      // Called with null after the close handler is attached, so a CloseRequested raised from
      // within it still closes the window and completes the task.
      vm.OnNavigatedTo(null);
      return tcs.Task;
    }

    public Task NewTodo()
    {
      TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
      TodoDetailVM vm = new TodoDetailVM(BelvinixInject.Get<IUserRepository>(), BelvinixInject.Get<IAuthService>(), BelvinixInject.Get<IEntityFactory>(), BelvinixInject.Get<IPatientChildWindowService>(), BelvinixInject.Get<ILanguageService>());
      TodoDetail view = new TodoDetail(vm);

      IChildWindowService service = BelvinixInject.Get<IChildWindowService>();

      var window = new BelvinixWindow(service.MainWindow, view, vm, "");

      window.Show();

      vm.CloseRequested += (s, e) =>
      {
        window.Close();
        
        tcs.SetResult(null);
      };
      vm.OnNavigatedTo(null);
      return tcs.Task;
    }
    #endregion
  }
}
