namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A patient found by a search, with the field that matched.
  /// </summary>
  public interface IPatientSearchResult
  {
    int Id { get; set; }
    string PatientDescription { get; set; }
    int PatientId { get; set; }
    string MatchingField { get; set; }
    IPatientSearchResult Copy();
  }
}
