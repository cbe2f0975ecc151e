/*
 * Lists the four conditions an assertion can check on a value.
 */
namespace Belvinix.Common.Data.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
