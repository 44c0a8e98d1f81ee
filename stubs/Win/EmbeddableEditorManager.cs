// Stand-in for the maker's Infragistics.Win assembly, which cannot be had: written from what this project calls.
// This project holds no in-place editor, so nothing enters edit mode here.

namespace Infragistics.Win
{
	/// <summary>
	/// Keeps track of the object that is being edited in place, if any.
	/// </summary>
	public class EmbeddableEditorManager
	{
		private object objectInEditMode = null;

		/// <summary>
		/// Returns true if the specified object is in edit mode.
		/// </summary>
		public bool IsInEditMode( object owner )
		{
			return null != owner && owner == this.objectInEditMode;
		}

		/// <summary>
		/// Leaves edit mode; returns true when no object is in edit mode any more.
		/// </summary>
		public bool ExitEditMode( bool cancel, bool force )
		{
			this.objectInEditMode = null;
			return true;
		}
	}
}
