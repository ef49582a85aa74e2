// Stand-in for the maker's library Screencheck.ModelSupport: the base class of CardDesignProject.
// Nothing calls a member of it.
namespace Screencheck.ModelSupport
{
	public abstract class NotifyingModel
	{
	}
}
