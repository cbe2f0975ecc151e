/*
 * Declares the operations that open user-module child windows and return tasks completing on
 * close.
 */
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.UserModule.ChildWindowService
{
  public interface IUserChildWindowService
  {
    Task<string> ShowPasswordWindow(int userId, bool isStatisticsPassword, bool isNewUser);
    Task EditTodo(int id);
    Task NewTodo();
  }
}
