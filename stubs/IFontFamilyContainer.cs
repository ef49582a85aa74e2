// Stand-in for the maker's library FontManagement: an interface that CardDesignProject implements.
// Nothing calls a member of it.
namespace FontManagement
{
	public interface IFontFamilyContainer
	{
	}
}
