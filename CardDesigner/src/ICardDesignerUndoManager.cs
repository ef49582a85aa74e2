/*
 * Declares two methods, each taking a short and returning a CardDesignProject.
 */
namespace CardDesigner
{
	public interface ICardDesignerUndoManager
	{
		CardDesignProject PerformAction(short project);
		CardDesignProject RegisterAction(short project);
	}
}
