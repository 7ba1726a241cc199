// Stand-in for the hardware encryption lock (a licence device that can't be had here). It always
// refuses: CheckDog() answers "" - no lock present. No setting, start or test makes it answer otherwise.
namespace CALVADOR.SandBoard.Web.BLL
{
    public class Dog
    {
        public string CheckDog()
        {
            return "";
        }
    }
}
