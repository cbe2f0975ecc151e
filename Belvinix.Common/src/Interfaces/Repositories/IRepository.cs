using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// This is the base unit of work for all data repositories. Add, AddDeep, Remove, RemoveDeep
    /// and Revert only mark changes, and nothing is persisted until Save is awaited. Cancel drops
    /// every pending change and leaves the repository empty. Clear forgets loaded entities, either
    /// all or one type. Recycle disposes the underlying context, and after that HasChanges reports
    /// false because no entities are considered. Get returns null when the id is not found. Deep
    /// variants act on the whole hierarchy of children, so a removal can cascade further than the
    /// given entity.
    /// </summary>
    public interface IRepository
    {
        #region Queries

        /// <summary>
        /// Gets a type of entity by its unique identifier.
        /// </summary>
        /// <typeparam name="TResult">The type of to resolve.</typeparam>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <returns>An instance of the generic type if the id is found; otherwise null.</returns>
        Task<TResult> Get<TResult>(int id) where TResult : IEntity;

        /// <summary>
        /// Gets the type of entity by empty (all) parameter.
        /// </summary>
        /// <typeparam name="TResult">The type of to resolve.</typeparam>
        Task<IEnumerable<TResult>> GetAll<TResult>() where TResult: IEntity;

        #endregion Queries

        #region Command

        /// <summary>
        /// Adds a new entity. The user must manually commit the changes with the <see cref="Save"/> method.
        /// </summary>
        /// <typeparam name="TResult">The type of entity to add.</typeparam>
        /// <param name="entity">The entity to add.</param>
        void Add<TResult>(TResult entity) where TResult: IEntity;

        /// <summary>
        /// Adds a new entity and all its dependants, which means the whole hierachy. The user must manually commit the changes with the <see cref="Save"/> method.
        /// </summary>
        /// <typeparam name="TResult">The type of entity to add.</typeparam>
        /// <param name="entity">The entity to add.</param>
        void AddDeep<TResult>(TResult entity) where TResult : IEntity;

        /// <summary>
        /// Removes an entity. The user must manually commit the changes with the <see cref="Save"/> method.
        /// </summary>
        /// <typeparam name="TResult">The type of entity to add.</typeparam>
        /// <param name="entity">The entity to add.</param>
        void Remove<TResult>(TResult entity) where TResult: IEntity;

        /// <summary>
        /// Removes an entity, including its full hierarchy of children and childrens children. The user must manually commit the changes with the <see cref="Save"/> method.
        /// </summary>
        /// <typeparam name="TResult">The type of entity to remove.</typeparam>
        /// <param name="entity">The entity to remove.</param>
        void RemoveDeep<TResult>(TResult entity) where TResult : IEntity;

        /// <summary>
        /// Reverts an entity. For this new class must override Revert()
        /// </summary>
        /// <param name="entity">The entity to revert.</param>
        void Revert(IEntity entity);

        /// <summary>
        /// Saves all changes that have been made and marked using the methods defined in the interface.
        /// </summary>
        Task Save();

        /// <summary>
        /// Cancels all the changes done in ui: new entities leave the repository, loaded ones get their loaded values back and stay in it.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Checks if the repository has any changes (added, updated, removed) that need to be persisted.
        /// If it is recycled, no entities are considered and no changes are shown.
        /// </summary>
        bool HasChanges();

        #endregion Command


        #region Garbage Colletion

        /// <summary>
        /// Removes all enities that have been retrieved from database.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes all enities that have been retrieved from database for a certain <typeparamref name="TEntity"/>.
        /// </summary>
        void Clear<TEntity>();

        /// <summary>
        /// Disposes the entity framework context.
        /// </summary>
        void Recycle();

        #endregion Garbage Colletion
    }
}
