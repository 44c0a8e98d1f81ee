// Stand-in for the maker's Infragistics.Win assembly, which cannot be had: written from what this project calls.

using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element of a control's display.
	/// </summary>
	public class UIElement
	{
		private Control control;

		/// <summary>
		/// Creates an element of the display of the specified control.
		/// </summary>
		public UIElement( Control control )
		{
			this.control = control;
		}

		/// <summary>
		/// Gets the control the element belongs to.
		/// </summary>
		public Control Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// Marks the child elements as out of date; when <paramref name="invalidate"/> is true the control repaints.
		/// </summary>
		public void DirtyChildElements( bool invalidate )
		{
			if ( invalidate )
				this.control.Invalidate( );
		}
	}

	/// <summary>
	/// The element that stands for the whole of a control.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		/// <summary>
		/// Creates the element of the specified control.
		/// </summary>
		public ControlUIElementBase( Control control ) : base( control )
		{
		}

		/// <summary>
		/// Releases the mouse capture of the control.
		/// </summary>
		public void TerminateCapture( )
		{
			this.Control.Capture = false;
		}
	}
}
