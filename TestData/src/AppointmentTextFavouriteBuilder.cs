/*
 * Builds an appointment text favourite whose category is held in the string Type, starting as
 * "Status". Each category helper passes a lambda to With that sets Type and returns the builder
 * for chaining. AllTypes calls the helpers in turn and collects one Get result after each. Text
 * and Title stay the same for every category.
 */
namespace TestData.Builders
{
    using System.Collections.Generic;
    using Belvinix.Common.Data.Entities;

    public class AppointmentTextFavouriteBuilder : BuilderBase<AppointmentTextFavourite, AppointmentTextFavouriteBuilder>
    {
        public AppointmentTextFavouriteBuilder()
        {
            Entity = new AppointmentTextFavourite()
            {
                Text = "Lorem ipsum",
                Title = "LI",
                Type = "Status"
            };
        }

        /// <summary>
        /// The Type string for this helper is "OphtOperationAllergy", not "Allergy", so lookups by
        /// type must use that exact text.
        /// </summary>
        public AppointmentTextFavouriteBuilder Allergy()
        {
            return With(x => { x.Type = "OphtOperationAllergy"; });
        }

        public AppointmentTextFavouriteBuilder Operation()
        {
            return With(x => { x.Type = "Operation"; });
        }

        public AppointmentTextFavouriteBuilder Lense()
        {
            return With(x => { x.Type = "Lense"; });
        }

        public AppointmentTextFavouriteBuilder OperationTarget()
        {
            return With(x => { x.Type = "OperationTarget"; });
        }


        public AppointmentTextFavouriteBuilder Anesthesia()
        {
            return With(x => { x.Type = "Anesthesia"; });
        }

        public AppointmentTextFavouriteBuilder Drug()
        {
            return With(x => { x.Type = "Drug"; });
        }

        public AppointmentTextFavouriteBuilder Status()
        {
            return With(x => { x.Type = "Status"; });
        }

        /// <summary>
        /// The list follows the call order, starting with Status and ending with Drug. Each helper
        /// changes Type before its Get, so the builder is left with Type "Drug" afterwards.
        /// </summary>
        public List<AppointmentTextFavourite> AllTypes()
        {
            return new List<AppointmentTextFavourite>()
            {
                Status().Get(),
                Allergy().Get(),
                Operation().Get(),
                Lense().Get(),
                OperationTarget().Get(),
                Anesthesia().Get(),
                Drug().Get()
            };
        }
    }
}
