/*
 * Declares an empty serializable class with no members or behaviour.
 */
namespace iSelected
{
    [System.Serializable]
	public class iSelectedManager
	{
		public iSelectedManager()
		{
		}
	}
}
