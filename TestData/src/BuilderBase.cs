/*
 * Generic base for the fluent test-data builders. A subclass constructor assigns Entity, With
 * applies setter actions to it, Live sets a flag, and Get returns one object or a numbered list.
 * TBuilder is the concrete subclass, so With and Live can return it for chaining.
 */
using System;
using System.Collections.Generic;

namespace TestData.Builders
{
    public abstract class BuilderBase<TEntity, TBuilder> where TBuilder : class
    {
        protected TEntity Entity { get; set; }
        protected bool IsLive { get; set; }

        public TBuilder With(Action<TEntity> expression)
        {
            expression(Entity);
            return this as TBuilder;
        }

        public TBuilder Live()
        {
            IsLive = true;
            return (this as TBuilder);
        }

        public TEntity Get()
        {
            if (Entity == null)
            {
                throw new InvalidOperationException();
            }

            // Copy is looked up by name through reflection. If the entity type has such a method,
            // its result is returned; otherwise the builder's own instance is returned, and later
            // With calls would still change it.
            var method = Entity.GetType().GetMethod("Copy");

            if (method == null)
            {
                return Entity;
            }

            return (TEntity) method.Invoke(Entity, null);
        }

        public List<TEntity> Get(int amount)
        {
            var entities = new List<TEntity>();

            for (var i = 1; i <= amount; i++)
            {
                var entity = Entity.GetType().GetMethod("Copy").Invoke(Entity, null);

                // Unless Live was called, each copy gets Id set to its 1-based index and a fresh
                // Guid, if those properties exist. For example, Get(3) yields Ids 1, 2 and 3. An
                // amount below 1 gives an empty list.
                if (!IsLive)
                {
                    if (entity.GetType().GetProperty("Id") != null)
                    {
                        entity.GetType().GetProperty("Id").SetValue(entity, i);
                    }

                    if (entity.GetType().GetProperty("Guid") != null)
                    {
                        entity.GetType().GetProperty("Guid").SetValue(entity, Guid.NewGuid());
                    }
                }

                entities.Add((TEntity)entity);
            }

            return entities;
        }
    }
}
