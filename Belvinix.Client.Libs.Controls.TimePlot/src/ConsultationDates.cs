namespace Belvinix.Client.Libs.Controls.TimePlot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Belvinix.Common.Interfaces.Entities;

    /// <summary>
    /// Where a treatment's dates fall among the consultations of a <see cref="TimePlotControl"/>.
    /// </summary>
    public static class ConsultationDates
    {
        /// <summary>
        /// Finds the consultation controlling a time-date.
        /// </summary>
        /// <param name="consultations">
        /// The consultations, in any order.
        /// </param>
        /// <param name="date">
        /// The time-date.
        /// </param>
        /// <returns>
        /// The date of the consultation.
        /// </returns>
        public static DateTime FindApplyingConsultationDate(IEnumerable<IConsultation> consultations, DateTime date)
        {
            // The preceding consultation and its successor are found by position in date order,
            // whatever order the consultations are bound in (the screens bind them newest first).
            List<IConsultation> ordered = consultations.OrderBy(x => x.Date).ToList();

            // Find consultation that was on the same day as the day of the measurment.
            var consultation = ordered.FirstOrDefault(x => x.Date.Date == date.Date);
            
            // If the consultation exists, parse it.
            if (consultation != null)
            {
                // Only the day part is returned, because callers match it against consultation
                // days, not full timestamps.
                return consultation.Date.Date;
            }
            
            // If it doesn't exists, then find the consultation that is before the date.
            var preConsultation = ordered.LastOrDefault(x => x.Date < date);

            // If it doesn't exists, then return the minimum date.
            if (preConsultation == null)
            {
                // MinValue tells the caller that no consultation precedes the date, and the bar
                // then starts in the left margin.
                return DateTime.MinValue;
            }

            int indexOfPreConsultation = ordered.IndexOf(preConsultation);

            // If the PreConsultation is the last consultation, then return the maximum date.
            if (indexOfPreConsultation == ordered.Count - 1)
            {
                // MaxValue tells the caller the date falls after the last consultation, and the
                // bar then reaches the right margin.
                return DateTime.MaxValue;
            }

            // If there is only one consultation, return the maximum date.
            if (ordered.Count == 1)
            {
                return DateTime.MaxValue;
            }

            // Othewise, find the next consultation.
            var postConsultation = ordered[indexOfPreConsultation + 1];

            // Return the closest one in time.
            if ((postConsultation.Date.Date - date).TotalMinutes < (date - preConsultation.Date.Date).TotalMinutes)
            {
                return postConsultation.Date.Date;
            }
            
            return preConsultation.Date.Date;
        }
    }
}
