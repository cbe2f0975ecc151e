/*
 * Lists user roles, each with a SortIndex that runs opposite to its value. Doctor has 10,
 * Assistant 20, User 30 and Undefined 999, so sorting by SortIndex puts doctors first.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class UserType : Enumeration
	{
		public static UserType Undefined = new UserType(null, "Undefined", 999);
		public static UserType User = new UserType(0, "User", 30);
		public static UserType Assistant = new UserType(1, "Assistant", 20);
		public static UserType Doctor = new UserType(2, "Doctor", 10);

		public UserType() { }

		private UserType(Int32? value, string displayName, int sortIndex) : base(value, displayName)
		{
            SortIndex = sortIndex;
		}

		private int _sortIndex;
		public int SortIndex
		{
			get { return _sortIndex; }
			// The setter is private, so only the keyed constructor sets SortIndex. The early
			// return avoids a PropertyChanged when the value is unchanged.
			private set
			{
				if (_sortIndex == value)
					return;
				_sortIndex = value;
				OnPropertyChanged("SortIndex");
			}
		}
	}
}
