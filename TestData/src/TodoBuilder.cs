using Belvinix.Common.Data.Entities;
using System;

namespace TestData.Builders
{
    /// <summary>
    /// The default Date is the current time, so tests comparing exact dates should set their own.
    /// </summary>
    public class TodoBuilder : BuilderBase<Todo, TodoBuilder>
    {
        public TodoBuilder()
        {
            Entity = new Todo { Date = DateTime.Now, Text = "Text" };
        }

        public TodoBuilder WithUserId(int id)
        {
            Entity.UserId = id;
            return this;
        }

        public TodoBuilder WithCreator(int id)
        {
            Entity.CreatorId = id;
            return this;
        }

        public TodoBuilder WithPatient(int id)
        {
            Entity.PatientId = id;
            return this;
        }

        public TodoBuilder WithText(string text)
        {
            Entity.Text = text;
            return this;
        }
    }
}
