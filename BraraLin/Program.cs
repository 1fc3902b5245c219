using BraraLin.Model;
using DraroTix.Model;

namespace BraraLin
{
  class Program
  {
    static int Main(string[] args)
    {
      CytelioRegistry.Create();
      AccountsManager.Create();
      // The returned code becomes the process exit status.
      return ConnectionManager.Instance.ExecuteCommand(args);
    }
  }
}
