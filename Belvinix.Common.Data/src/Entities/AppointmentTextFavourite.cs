/*
 * Stores a reusable snippet of appointment text, named by a title and grouped by a type, with
 * change tracking on each setter.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class AppointmentTextFavourite : Entity, IAppointmentTextFavourite, IEntity, INotifyPropertyChanged
    {
        #region props

        public override int Id { get => _id; set { if(_id == value) {return;} _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        [StringLength(25)]
        [Required]
        public string Title { get => _title; set { if(string.Equals(_title, value, System.StringComparison.Ordinal)) {return;} _title = value; IsChanged = true; OnPropertyChanged("Title"); } }
        /// <summary>
        /// DefaultValue is metadata only. _type starts null and stays null until assigned, despite
        /// the declared default and Required.
        /// </summary>
        [StringLength(30)]
        [DefaultValue("Status")]
        [Required]
        public string Type { get => _type; set { if(string.Equals(_type, value, System.StringComparison.Ordinal)) {return;} _type = value; IsChanged = true; OnPropertyChanged("Type"); } }
        /// <summary>
        /// The 25, 30 and 50-character limits are annotations only; the ordinal setters store
        /// longer strings unchanged.
        /// </summary>
        [StringLength(50)]
        [Required]
        public string Text { get => _text; set { if(string.Equals(_text, value, System.StringComparison.Ordinal)) {return;} _text = value; IsChanged = true; OnPropertyChanged("Text"); } }

        private int _id;
        private string _title;
        private string _type;
        private string _text;
        #endregion
    }
}
