// Stand-in for the maker's Vortal.CommonLibrary, which is not available: the user context that its sign-in service (the STS) hands out.
namespace Vortal.CommonLibrary.MvcLib.STS
{
    public class UserContext
    {
    }
}
