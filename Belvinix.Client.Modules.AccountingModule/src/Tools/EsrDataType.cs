/*
 * Lists the two data formats, V11 and Csv, with fixed integer values.
 */
namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public enum EsrDataType
    {
        V11 = 0,
        Csv = 1
    }
}
