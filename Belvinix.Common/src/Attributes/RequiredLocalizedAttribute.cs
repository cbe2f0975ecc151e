using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Language;

namespace Belvinix.Common.Attributes
{
	/// <summary>
	/// [Required] with the message in the current language (Strings.Mandatory).
	/// </summary>
	public class RequiredLocalizedAttribute : RequiredAttribute
	{
		public RequiredLocalizedAttribute()
		{
			ErrorMessageResourceType = typeof(Strings);
			ErrorMessageResourceName = "MandatoryStatic";
		}
	}
}
