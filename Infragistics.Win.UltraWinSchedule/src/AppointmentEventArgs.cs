#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// EventArgs of an event about an appointment.
	/// </summary>
	public class AppointmentEventArgs : EventArgs
	{
		private Appointment appointment;

		/// <summary>
		/// Initializes a new <see cref="AppointmentEventArgs"/> instance.
		/// </summary>
		/// <param name="appointment">The appointment the event is about.</param>
		public AppointmentEventArgs( Appointment appointment )
		{
			// Stored as given, even null. The recurring delete args check for null themselves.
			this.appointment = appointment;
		}

		/// <summary>
		/// Gets the appointment the event is about.
		/// </summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}
	}

	/// <summary>
	/// EventArgs of a cancelable event about an appointment.
	/// </summary>
	public class CancelableAppointmentEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Cancel comes from CancelEventArgs and starts false.
		/// </summary>
		private Appointment appointment;

		/// <summary>
		/// Initializes a new <see cref="CancelableAppointmentEventArgs"/> instance.
		/// </summary>
		/// <param name="appointment">The appointment the event is about.</param>
		public CancelableAppointmentEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}

		/// <summary>
		/// Gets the appointment the event is about.
		/// </summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}
	}

	/// <summary>
	/// EventArgs of the AppointmentsDragging event, raised in each phase of an appointment drag; setting Cancel
	/// puts the appointments back where they were.
	/// </summary>
	public class AppointmentsDraggingEventArgs : CancelEventArgs
	{
		#region Private Vars

		private AppointmentDragPhase phase;
		private ReadOnlyAppointmentsCollection appointments;
		private DateTime initialDateTime;
		private DateTime newDateTime;
		private Owner initialOwner;
		private Owner newOwner;
		private Keys modifierKeys;
		/// <summary>
		/// Starts false: dropping on another owner happens only if the raiser or a handler allows
		/// it.
		/// </summary>
		private bool allowOwnerChange;
		/// <summary>
		/// Starts true, so copying with Ctrl is allowed unless a handler turns it off.
		/// </summary>
		private bool allowCopy = true;
		private Cursor copyCursor;
		private Cursor moveCursor;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="AppointmentsDraggingEventArgs"/> instance.
		/// </summary>
		/// <param name="phase">The phase of the drag.</param>
		/// <param name="appointments">The appointments being dragged.</param>
		/// <param name="initialDateTime">The time the drag started at.</param>
		/// <param name="newDateTime">The time under the mouse now.</param>
		/// <param name="initialOwner">The owner the drag started over.</param>
		/// <param name="newOwner">The owner under the mouse now.</param>
		/// <param name="modifierKeys">The modifier keys that are pressed.</param>
		public AppointmentsDraggingEventArgs( AppointmentDragPhase phase, ReadOnlyAppointmentsCollection appointments, DateTime initialDateTime, DateTime newDateTime, Owner initialOwner, Owner newOwner, Keys modifierKeys )
		{
			// Everything set here is fixed for the event. A handler can change only the Allow
			// flags, the cursors and Cancel.
			this.phase				= phase;
			this.appointments		= appointments;
			this.initialDateTime	= initialDateTime;
			this.newDateTime		= newDateTime;
			this.initialOwner		= initialOwner;
			this.newOwner			= newOwner;
			this.modifierKeys		= modifierKeys;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>Gets the phase of the drag.</summary>
		public AppointmentDragPhase Phase { get { return this.phase; } }

		/// <summary>Gets the appointments being dragged.</summary>
		public ReadOnlyAppointmentsCollection Appointments { get { return this.appointments; } }

		/// <summary>Gets the time the drag started at.</summary>
		public DateTime InitialDateTime { get { return this.initialDateTime; } }

		/// <summary>Gets the time under the mouse now.</summary>
		public DateTime NewDateTime { get { return this.newDateTime; } }

		/// <summary>Gets the owner the drag started over.</summary>
		public Owner InitialOwner { get { return this.initialOwner; } }

		/// <summary>Gets the owner under the mouse now.</summary>
		public Owner NewOwner { get { return this.newOwner; } }

		/// <summary>Gets the modifier keys that are pressed.</summary>
		public Keys ModifierKeys { get { return this.modifierKeys; } }

		/// <summary>Gets or sets whether the appointments may be dropped on another owner.</summary>
		public bool AllowOwnerChange
		{
			get { return this.allowOwnerChange; }
			set { this.allowOwnerChange = value; }
		}

		/// <summary>Gets or sets whether the appointments may be copied with the Ctrl key; true unless a handler says no.</summary>
		public bool AllowCopy
		{
			get { return this.allowCopy; }
			set { this.allowCopy = value; }
		}

		/// <summary>Gets or sets the cursor shown while copying; null for the view's own.</summary>
		public Cursor CopyCursor
		{
			get { return this.copyCursor; }
			set { this.copyCursor = value; }
		}

		/// <summary>Gets or sets the cursor shown while moving; null for the view's own.</summary>
		public Cursor MoveCursor
		{
			get { return this.moveCursor; }
			set { this.moveCursor = value; }
		}

		#endregion // Properties
	}

	/// <summary>
	/// EventArgs of the AppointmentsDragDrop event, raised when dragged appointments are dropped.
	/// </summary>
	public class AppointmentsDragDropEventArgs : EventArgs
	{
		#region Private Vars

		private ReadOnlyAppointmentsCollection appointments;
		/// <summary>
		/// Taken as passed. The args do not check that this agrees with hasCopies.
		/// </summary>
		private ReadOnlyAppointmentsCollection copies;
		private Owner initialOwner;
		private Owner newOwner;
		private bool hasCopies;
		/// <summary>
		/// Starts false, so the selection is kept after the drop unless a handler sets it.
		/// </summary>
		private bool clearSelectedAppointments;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="AppointmentsDragDropEventArgs"/> instance.
		/// </summary>
		/// <param name="appointments">The appointments that were dragged.</param>
		/// <param name="copies">The copies left at the original place, if any.</param>
		/// <param name="initialOwner">The owner the drag started over.</param>
		/// <param name="newOwner">The owner the appointments were dropped on.</param>
		/// <param name="hasCopies">Whether the appointments were copied.</param>
		public AppointmentsDragDropEventArgs( ReadOnlyAppointmentsCollection appointments, ReadOnlyAppointmentsCollection copies, Owner initialOwner, Owner newOwner, bool hasCopies )
		{
			this.appointments	= appointments;
			this.copies			= copies;
			this.initialOwner	= initialOwner;
			this.newOwner		= newOwner;
			this.hasCopies		= hasCopies;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>Gets the appointments that were dragged.</summary>
		public ReadOnlyAppointmentsCollection Appointments { get { return this.appointments; } }

		/// <summary>Gets the copies left at the original place, if any.</summary>
		public ReadOnlyAppointmentsCollection Copies { get { return this.copies; } }

		/// <summary>Gets the owner the drag started over.</summary>
		public Owner InitialOwner { get { return this.initialOwner; } }

		/// <summary>Gets the owner the appointments were dropped on.</summary>
		public Owner NewOwner { get { return this.newOwner; } }

		/// <summary>Gets whether the appointments were copied.</summary>
		public bool HasCopies { get { return this.hasCopies; } }

		/// <summary>Gets or sets whether the selection is cleared after the drop.</summary>
		public bool ClearSelectedAppointments
		{
			get { return this.clearSelectedAppointments; }
			set { this.clearSelectedAppointments = value; }
		}

		#endregion // Properties
	}
}
