namespace Belvinix.Common.Interfaces.Ninject
{
  /// <summary>
  /// The program's start: switches between the login window and the main window.
  /// </summary>
  public interface IBootstrapper
  {
    void ShowLoginWindow();

    void ShowMainWindow();
  }
}
