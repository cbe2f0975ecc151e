using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    public interface IUserRepository : IRepository
    {
        /// <summary>
        /// Gets all users from database.
        /// </summary>
        Task<IEnumerable<IUser>> GetAllUsers();

        /// <summary>
        /// Gets all doctors from database.
        /// </summary>
        Task<IEnumerable<IDoctor>> GetAllDoctors();

        /// <summary>
        /// Searches the enty of type TResult which is active.
        /// Example: GetAllActive&lt;IDoctor&gt;()
        /// </summary>
        Task<IEnumerable<TResult>> GetAllActive<TResult>() where TResult : class, IUser, IEntity;

        /// <summary>
        /// Gets the user by his name.
        /// </summary>
        /// <param name="name">The name of the user.</param>
        Task<IUser> Get(string name);

        /// <summary>
        /// Gets all doctors with active accounting from database.
        /// </summary>
        Task<IEnumerable<IDoctor>> GetAllDoctorsWithActiveAccounting();

        /// <summary>
        /// Gets all the users for edit.
        /// </summary>
        Task<IEnumerable<IUser>> GetUsersForEdit();

        /// <summary>
        /// Gets all undone todos for one user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<ITodo>> GetUndoneTodosForUser(int userId);

        /// <summary>
        /// Ticks the todo with the given id.
        /// </summary>
        /// <param name="todoId">The unique identifier of the todo to tick.</param>
        Task TickTodo(int todoId);

        /// <summary>
        /// Unticks the todo with the given id.
        /// </summary>
        /// <param name="todoId">The unique identifier of the todo to untick.</param>
        Task UntickTodo(int todoId);

        /// <summary>
        /// Gets all the todos for user.
        /// </summary>
        /// <param name="userId">The unique identifier of the receiver.</param>
        Task<IEnumerable<ITodo>> AllTodosForUser(int userId);

        /// <summary>
        /// Gets all the todos which are sent from the user.
        /// </summary>
        /// <param name="userId">The unique identifier of the sender.</param>
        Task<IEnumerable<ITodo>> AllTodosFromUser(int userId);

        /// <summary>
        /// Gets a todo for edit at the id given.
        /// </summary>
        /// <param name="id">The id of the todo to edit</param>
        Task<ITodo> GetTodoForEdit(int id);

        /// <summary>
        /// Gets all dignity sections for edit.
        /// </summary>
        Task<IEnumerable<IDignitySection>> GetDignitySectionsForEdit();


#region Security
        /// <summary>
        /// Hashes the given password.
        /// </summary>
        /// <param name="password">The password to hash.</param>
        /// <returns>The hashed password.</returns>
        Task<string> Hash(string password);

        /// <summary>
        /// Checks if the provided doctor used the correct stastistic passowrd.
        /// </summary>
        /// <param name="doctorId">The unique identifier of the doctor.</param>
        /// <param name="password">The password to check.</param>
        /// <returns>True if the password is correct; otherwise false.</returns>
        Task<bool> CheckStatisticsPassowrd(int doctorId, string password);

        /// <summary>
        /// Checks if the provided password is the correct one.
        /// </summary>
        /// <param name="id">The unique identifier of the user to check.</param>
        /// <param name="password">The password to check.</param>
        /// <returns>True if the password is correct; otherwise false.</returns>
        Task<bool> CheckPassword(int id, string password);
#endregion Security

        /// <summary>
        /// Searches for all todoss.
        /// </summary>
        Task<IEnumerable<ITodo>> GetAllTodos();

    }
}
