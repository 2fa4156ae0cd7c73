/*
 * Declares a private delegate type, taking no arguments and returning nothing, nested in
 * MainForm6.
 */
namespace App {
  public sealed partial class MainForm6 : BaseForm {
    private delegate void NotifyHandler();
  }
}
