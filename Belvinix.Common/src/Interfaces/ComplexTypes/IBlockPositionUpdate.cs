namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The new position of an invoice block in a user's list.
  /// </summary>
  public interface IBlockPositionUpdate
  {
    int BlockUserId { get; set; }
    int Position { get; set; }
  }
}
