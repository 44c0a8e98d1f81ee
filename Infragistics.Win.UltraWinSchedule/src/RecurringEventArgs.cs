using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{

	/// <summary>
	/// EventArgs used with the BeforeAppointmentDeleted event of the ultra calendar.
	/// </summary>
	public class BeforeRecurringAppointmentDeletedEventArgs : CancelableAppointmentEventArgs
	{
		#region Private Vars
		private RecurrenceEditType recurrenceEditType;
		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="appointment">Appointment to be operational on.</param>
		/// <param name="recurrenceEditType">The type of edit the user selected.</param>
		public BeforeRecurringAppointmentDeletedEventArgs( Appointment appointment, RecurrenceEditType recurrenceEditType ) : base( appointment )
		{
			// Only an occurrence or a variance has a root. A root or a plain appointment is
			// rejected, so Recurrence below can always reach the series.
			if ( null == appointment || null == appointment.RecurringAppointmentRoot )
				throw new Exception( Shared.SR.GetString( "RecurrenceEditTypeDialog_Exception_InvalidAppointment" ) );
			this.recurrenceEditType = recurrenceEditType;
		}
		#endregion // Constructor

		#region RecurrenceEditType
		/// <summary>
		/// Specifies the type of edit user selected in the RecurrenceEditTypeDialog dialog.
		/// </summary>
		public RecurrenceEditType RecurrenceEditType
		{
			get
			{
				return this.recurrenceEditType;
			}
			set
			{
				this.recurrenceEditType = value;
			}
		}
		#endregion // RecurrenceEditType



		#region Recurrence
		/// <summary>
		/// Provides access to the appointment recurrence that's being created, modified or deleted.
		/// </summary>
		/// <remarks>
		/// <para class="body">You can also access the AppointmentRecurrence via the <see cref="Appointment.Recurrence"/> or the 
		/// <see cref="Appointment.RecurringAppointmentRoot"/>s RecurrenceProperty. This Recurrence property offers a convenient way
		/// to access the AppointmentRecurrence from within the BeforeRecurringAppointmentDeleted event.</para>
		/// </remarks>
		public AppointmentRecurrence Recurrence
		{
			get
			{
				// Relies on the constructor's check that the appointment has a root. Returns null
				// if that root has no Recurrence.
				return this.Appointment.RecurringAppointmentRoot.Recurrence;
			}
		} 
		#endregion
	}







	/// <summary>
	/// EventArgs used with the DisplayAppointmentRecurrenceDialog event.
	/// </summary>
	///	<remarks>
	///	<p class="body">The DisplayAppointmentRecurrenceDialog event is fired whenever the appointment ecurrence dialog is 
	///	about to be displayed. When an appointment is passed to the ShowAppointmentDialog method, the dialog is only be 
	///	displayed when the AppointmentDialogSettings.UseAppointmentDialog property is set to 'Always', or set to 
	///	'OutlookCompoatible' and the appointment is being modified (i.e. the appointment's Id property is non-zero). In 
	///	addition the DisplayAppointmentRecurrenceDialog is not even fired when the dialog is not going to be displayed.</p>
	///	<p class="body">When the value of IsExistingRecurrence
	///	property is true then this means that the Appointment has a pre-existing recurrence that's being modified. If 
	///	IsExistingRecurrence property is false then this means that we are dealing with a recurrence that's about
	///	to be created.</p>
	/// </remarks>
	public class DisplayAppointmentRecurrenceDialogEventArgs : CancelableAppointmentEventArgs
	{
		/// <summary>
		/// Starts true: a recurrence may have no end unless the raiser passes false or a handler
		/// sets it.
		/// </summary>
		private bool allowNoEndDate = true;

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="appointment">Appointment whose recurrence is to be edited.</param>
		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment ) : base( appointment ) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="appointment">Appointment whose recurrence is to be edited.</param>
		/// <param name="allowNoEndDate">Boolean value indicating whether to allow no end date for recurrence.</param>
		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment, bool allowNoEndDate ) : base( appointment ) 
		{
			this.allowNoEndDate = allowNoEndDate;
		}

		#endregion //Constructors
		
		#region AllowNoEndDate

		/// <summary>
		/// Determines whether to allow no ending date when assigning a recurrence
		/// </summary>
		public bool AllowNoEndDate
		{
			get
			{
				return this.allowNoEndDate;
			}
			set
			{
				this.allowNoEndDate = value;
			}
		}
		
		#endregion //AllowNoEndDate

		#region IsExistingRecurrence

		/// <summary>
		/// Determines whether a recurrence exists
		/// </summary>
		public bool IsExistingRecurrence
		{
			get
			{
				// Since this dialog can be used for single appointments as well
				// 
				return null != this.Appointment.Recurrence || null != this.Appointment.RecurringAppointmentRoot;
			}
		}
		
		#endregion //IsExistingRecurrence
    
	
	}

	/// <summary>
	/// EventArgs used with the AfterAppointmentDeleted event of the ultra calendar.
	/// </summary>
	public class AfterRecurringAppointmentDeletedEventArgs : AppointmentEventArgs
	{
		#region Private Vars
		private bool		isVariance;
		private bool		isRecurringAppointmentRoot;
		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="appointment">Appointment to be operational on.</param>
		/// <param name="isVariance">A boolean property presenting whether or not the provided appointment is a variance appointment</param>
		/// <param name="isRecurringAppointmentRoot">A boolean property presenting whether or not the provided appointment is a recurring appointment root.</param>
		public AfterRecurringAppointmentDeletedEventArgs( Appointment appointment, bool isVariance, bool isRecurringAppointmentRoot ) : base( appointment )
		{
			// Taken as given, not read from the appointment. After removal the appointment's
			// calendar is cleared, so its own IsVariance is false.
			this.isVariance					= isVariance;
			this.isRecurringAppointmentRoot = isRecurringAppointmentRoot;
		}
		#endregion // Constructor

		#region IsVariance
		/// <summary>
		/// A property indicating whether or not the deleted <see cref="Appointment"/> is a variance appointment.
		/// </summary>
		public bool IsVariance
		{
			get
			{
				return this.isVariance;
			}
		}
		#endregion // IsVariance

		#region IsRecurringAppointmentRoot
		/// <summary>
		/// A property indicating the deleted <see cref="Appointment"/> is a recurring appoitment root (also known as a master appointment).
		/// </summary>
		public bool IsRecurringAppointmentRoot
		{
			get
			{
				return this.isRecurringAppointmentRoot;
			}
		}
		#endregion // IsRecurringAppointmentRoot

	}
    
	/// <summary>
    /// EventArgs used with the ValidatingRecurrence event.
    /// </summary>
    /// <remarks>
	/// <p class="body">The ValidatingRecurrence event is fired whenever the appointment recurrence dialog's OK button 
	/// is clicked. Here the recurrence is validated to make sure that it's valid.</p>
	/// </remarks>
	public class ValidateAppointmentRecurrenceEventArgs : EventArgs 
	{
		private AppointmentRecurrence	recurrence;
		private AppointmentRecurrence	originalRecurrence;

		/// <summary>
		/// flag containing whether to save the changes or not;
		/// </summary>
		private bool					saveChanges = true;

		/// <summary>
		/// flag containing whether to close the dialog or not.
		/// </summary>
		private bool					closeDialog = true;

		/// <summary>
		/// Starts empty, not null.
		/// </summary>
		private string					message		= string.Empty;
    
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="recurrence">recurrence that has been modified</param>
		/// <param name="originalRecurrence">Original unmodfied recurrence</param>
		public ValidateAppointmentRecurrenceEventArgs( AppointmentRecurrence recurrence, AppointmentRecurrence originalRecurrence  )
		{
			// Only the new recurrence is required; originalRecurrence may be null.
			if ( null == recurrence )
				throw new ArgumentNullException( );

			this.recurrence			= recurrence;			
			this.originalRecurrence = originalRecurrence;

		}
    
		/// <summary>
		/// Determines whether to save the changed recurrence to the database or not.
		/// if <b>true</b>, the new recurrence will be saved to the database; 
		/// otherwise no changes will take affect.
		/// </summary>
		public bool SaveChanges
		{
			get
			{
				return this.saveChanges;
			}

			set 
			{
				this.saveChanges = value;
			}

		}

		/// <summary>
		/// Determines whether to close the dialog or not.
		/// if <b>true</b>, the dialog will be closed after firing this event; 
		/// otherwise the dialog will remain on the screen.
		/// </summary>
		public bool CloseDialog
		{
			get
			{
				return this.closeDialog;
			}

			set 
			{
				this.closeDialog = value;
			}
		}

		/// <summary>
		/// The original unmodified <see cref="AppointmentRecurrence"/> recurrence object.
		/// </summary>
		public AppointmentRecurrence OriginalRecurrence
		{
			get 
			{
				return this.originalRecurrence;
			}
		}
    
		/// <summary>
		/// The modified <see cref="AppointmentRecurrence"/> recurrence object
		/// </summary>
		public AppointmentRecurrence Recurrence
		{
			get 
			{
				return this.recurrence;
			}
		}

		/// <summary>
		/// Message that should appear to the user.  Should be set when SaveChanges is set to False
		/// and CloseDialog is set to False to give the user an error message.
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

	}



	/// <summary>
	/// Variances collection of a recurring appointment.
	/// </summary>
	/// <remarks>
	/// <p class="body">Returned by the <see cref="Appointment.RecurringAppointmentRoot"/>s <see cref="Appointment.Variances"/> property, 
	/// which returns the variances associated with the recurring appointment.</p>
	/// <seealso cref="Appointment.Variances"/>
	/// </remarks>
	[ Serializable() ]
	public class VariancesCollection : Infragistics.Shared.SubObjectsCollectionBase, System.Runtime.Serialization.ISerializable
	{
		#region Private Vars

		private AppointmentRecurrence	owningRecurrence;

        /// <summary>
        /// The appointments collection version the list was last built at. When it differs from the
        /// current version, the next read rebuilds the list. Setting it to Version + 1 forces that
        /// rebuild.
        /// </summary>
        private int appointmentsCollectionVersion;
        /// <summary>
        /// Stops re-entry. A call made while a rebuild runs returns at once and sees the partly
        /// built list.
        /// </summary>
        private bool isVerifyingCollection;

		/// <summary>
		/// Raised to the serialized count on deserialization, never lowered below 50.
		/// </summary>
		private int initialCapacity = 50;

		/// <summary>
		/// Maps an original start to an index in List. It is valid only until the list is rebuilt
		/// or an item is removed, which is why both clear it.
		/// </summary>
		private System.Collections.Generic.Dictionary<DateTime, int> m_cachedVarianceIndices = new System.Collections.Generic.Dictionary<DateTime, int>( );

		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Construcotr
		/// </summary>
		/// <param name="owningRecurrence">AppointmentRecurrence object that ownes this collection</param>
		internal VariancesCollection( AppointmentRecurrence owningRecurrence ) : base( )
		{
			// The list finds its root, and so its calendar, only through the recurrence.
			if ( null == owningRecurrence )
			{
				throw new Exception( "Null AppointmentRecurrence specified in VariancesCollection constructor." );
			}

			this.owningRecurrence = owningRecurrence;
		}
		#endregion // Constructor


		#region CalendarInfo
		internal UltraCalendarInfo CalendarInfo
		{
			get
			{
				// Null when there is no root or the root is in no calendar. Changing the list then
				// throws; Count and IndexOf report it as empty.
				return null == this.owningRecurrence || null == this.owningRecurrence.RootAppointment ? null : this.owningRecurrence.RootAppointment.CalendarInfo;
			}
		}
		#endregion // CalendarInfo

		#region RootAppointment
		
		internal Appointment RootAppointment
		{
			get
			{
				return this.owningRecurrence.RootAppointment;
			}
		}

		#endregion RootAppointment

		#region VerifyCollectionIsUpToDate
		private void VerifyCollectionIsUpToDate( )
		{
			

			// The rebuild must not run inside itself. The flag is reset in the finally below.
			if ( this.isVerifyingCollection )
				return;

            UltraCalendarInfo calendarInfo = this.CalendarInfo;

            // While the calendar fills from its data source the list is left as it is. It rebuilds
            // on a later read if the version still differs.
            if ( null == calendarInfo || calendarInfo.IsPopulatingCollectionFromDataSource )
                return;

            AppointmentsCollection rootAppointments = null != calendarInfo ? calendarInfo.Appointments : null;

			if ( null == rootAppointments )
				return;

			try
			{
				this.isVerifyingCollection = true;

				// Rebuilds only when the appointments' version has moved since the last build.
				// Otherwise the list and the index cache are kept.
				if ( this.appointmentsCollectionVersion != rootAppointments.Version )
				{
					this.m_cachedVarianceIndices.Clear( );

					this.appointmentsCollectionVersion = rootAppointments.Version;

					// First clear out our list.
					//
					this.InternalClear( );

					// Loop through all the appointments and add the variances
					//
					for ( int i = 0, count = rootAppointments.Count; i < count; i++ )
					{
						Appointment appointment = rootAppointments[ i ];

						// Each appointment is checked on its own. One that throws is left out and
						// the rest are still checked.
						try
						{
							// Only appointments of this series are listed. When both roots are
							// set, matching subject and recurrence Id are enough, so a different
							// root object of the same series still counts. Otherwise the roots
							// must be the same object, which skips plain appointments.
							if ( null != appointment )
							{
								// ----------------------------------------------------------------------
								if ( null != appointment.RecurringAppointmentRoot && null != this.owningRecurrence.RootAppointment )
								{
									if ( appointment.RecurringAppointmentRoot.Subject != this.owningRecurrence.RootAppointment.Subject
										|| appointment.RecurringAppointmentRoot.Recurrence.Id != this.owningRecurrence.RootAppointment.Recurrence.Id )									
										continue;
								}
								else if ( appointment.RecurringAppointmentRoot != this.owningRecurrence.RootAppointment )
									continue;
								// ----------------------------------------------------------------------

								this.InternalAdd( appointment );

								// Cache the appointments we find in a dictionary for quick lookup by original date.
								// 
								if ( ! this.m_cachedVarianceIndices.ContainsKey( appointment.OriginalStartDateTime ) )
									this.m_cachedVarianceIndices.Add( appointment.OriginalStartDateTime, this.List.IndexOf( appointment ) );
							}
						}
						catch { }
					}
				}
			}
			finally
			{
				// Reset even when the rebuild throws, so later reads can rebuild.
				this.isVerifyingCollection = false;
			}			
		}
		#endregion // VerifyCollectionIsUpToDate

		#region Add
		/// <summary>
		/// Adds a variance appointment to the collection
		/// </summary>
		/// <param name="appointment">Any variance appointment</param>
		public void Add( Appointment appointment )
		{
			// If the appointment already exists in this collection then don't do anything.
			//
			if ( this.Contains( appointment ) )
				return;

			// If the appointment doesn't have any CalendarInfo then throw an exception.
			//
			if ( null == this.CalendarInfo )
			{
				// This checks the root's calendar, not the appointment's: without it there are no
				// appointments to add the variance to.
				throw new Exception( "Can't add an Appointment to the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );
			}

            // ------------------------------------------------------------------------------------
            try
            {
				// For an appointment still in use, the first appointment the day lists with the
				// same root is added in its place. That is the cached occurrence, so the object
				// the user has becomes the variance. If this throws, the appointment stays as
				// passed.
				if (!(appointment.IsRemoved))
				{
					VerifyCollectionIsUpToDate( );
					AppointmentsSubsetCollection appts = this.CalendarInfo
						.GetDay( appointment.StartDateTime, true ).Appointments;

					foreach ( Appointment appt in appts )
					{
                        if ( appt.RecurringAppointmentRoot == appointment.RecurringAppointmentRoot )
                        {
                            appointment = appt;
                            break;
                        }
					}
				}
            }
            catch { }
            // ------------------------------------------------------------------------------------

			if ( !appointment.IsVariance || !this.CalendarInfo.Appointments.Contains( appointment ) )
            {
                // Set one past the current version so the next read rebuilds and picks up the new
                // variance. Adding with notify false does not move the version.
                if ( !appointment.IsRemoved )
                    this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version + 1;

				// Bump the version on the recurrence.
				// 
				if ( null != this.RootAppointment )
					this.RootAppointment.Recurrence.BumpVariancesVersion( );

				// When an appointment is added, update only the root appointments collection. 
				// The variance appointments get updated automatically via the VerifyCollectionIsUpToDate.
				// 
				this.CalendarInfo.Appointments.Add( appointment, false );
			}
		}
		#endregion // Add

		#region Remove
		/// <summary>
		/// Removes a variance appointment from the collection
		/// </summary>
		/// <param name="appointment">Any variance appointment</param>
		public void Remove( Appointment appointment )
		{
			// If the appointment doesn't have any CalendarInfo then throw an exception.
			//
			if ( null == this.CalendarInfo )
			{
				throw new Exception( "Can't remove an Appointment from the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );
			}

            // Brought up to date first so that InternalRemove works on the current list.
            VerifyCollectionIsUpToDate( );

			// This clears the appointment's calendar, so it stops being a variance. No Changed
			// event is raised.
			this.CalendarInfo.Appointments.RemoveHelper( appointment, false );

            this.InternalRemove( appointment );            
            // Indices after the removed item have shifted, so the whole index cache is dropped.
            this.m_cachedVarianceIndices.Clear( );
		}
		#endregion // Remove

		#region Clear
		/// <summary>
		/// Clears the entire collection.
		/// </summary>
		public void Clear( )
		{
            
			// If the appointment doesn't have any CalendarInfo then throw an exception.
			//
			if ( null == this.CalendarInfo )
			{
				throw new Exception( "Can't clear the Variances collection when it is not associated with a RootAppointment." );
			}            

            VerifyCollectionIsUpToDate( );

			// Since the appointments are being deleted from the calendar associated with 
			// the owning recurrence out of the loop below, cache the number of items in
			// this collection here.
			//
			int count = this.Count;


			// Runs backwards over List. The removals from the calendar don't change List, and
			// InternalClear empties it afterwards.
			for ( int i = count - 1; i >= 0; i-- )
			{
				// A failure on one item skips only that item.
				try
				{
                    Appointment item = this.List[i] as Appointment;

					// The root link is cleared first. An appointment kept in the calendar below is
					// then a plain appointment, not a variance.
					item.RemoveRecurringAppointmentRoot( );

					// If we are synchronizing with the data source then don't delete the 
					// appointment from the calendar.
					// 
					UltraCalendarInfo ci       = this.CalendarInfo;
					AppointmentsDataBinding dataBinding = null != ci ? ci.DataBindingsForAppointments : null;
					// While the data binding synchronizes, the appointment stays in the calendar
					// without a root.
					bool syncingWithDataSource = null != dataBinding && ( dataBinding.IsSynchronizingWithDataSource || dataBinding.IsInOnBindingListChanged );
					if ( !syncingWithDataSource )
					{
                        ci.Appointments.Remove( item );
                    }
				}
				catch { }
			}
			
			this.InternalClear( );

            // One past the current version, so the next read rebuilds from the calendar.
            this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version + 1;
		}
		#endregion // Clear

		#region Indexer
		/// <summary>
		/// Returns an appointment at the specified index
		/// </summary>
		public Appointment this[ int index ]
		{
			get
			{
				VerifyCollectionIsUpToDate( );
				return base.GetItem( index ) as Appointment;
			}
		}
		#endregion // Indexer

		#region Indexer By OriginalStartDate
		/// <summary>
		/// Returns an appointment at the specified index
		/// </summary>
		public Appointment this[ DateTime originalStartDate ]
		{
			get
			{
				// Cache keys are the exact value asked for, while the scan below compares dates
				// only. GetOccurrence asks with midnight dates.
				VerifyCollectionIsUpToDate( );

				// Check in the cached dictionary first. We use the date as the key into this
				// dictioanry which yeilds us the index of the variance at which the variance with that 
				// original date is located.
				// 
				if ( this.m_cachedVarianceIndices.ContainsKey( originalStartDate ) )
				{
					int index = this.m_cachedVarianceIndices[ originalStartDate ];
					// The cache is cleared on every rebuild and remove, so a stored index still
					// points at the item it was stored for.
					return this.List[ index ] as Appointment;
				}
				else
				{
					for ( int i = 0; i < this.Count; i++ )
					{
						Appointment appt = base.GetItem( i ) as Appointment;

						if ( null != appt )
						{
							// ----------------------------------------------------------------
							// For a variance to be generated in a recurring appointment, the appointments
							// must occur on the same date but at different times, so only the dates
							// are compared.
							// 
							if (appt.OriginalStartDateTime.Date == originalStartDate.Date)
							// ----------------------------------------------------------------
							{
								// Stored under the value asked for, so the next lookup with it
								// skips the scan.
								if ( ! this.m_cachedVarianceIndices.ContainsKey( originalStartDate ) )
									this.m_cachedVarianceIndices.Add( originalStartDate, i );
								else
									this.m_cachedVarianceIndices[ originalStartDate ] = i;

								return appt;
							}
						}
					}
				}

				// Null when no variance has that date. GetOccurrence then builds an occurrence
				// instead.
				return null;
			}
		}
		#endregion // Indexer

		#region InitialCapacity
		/// <summary>
		/// Gets the <see cref="InitialCapacity"/>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion // InitialCapacity
        
		#region AppointmentRecurrence
		/// <summary>
		/// Returns the AppointmentRecurrence which owned this collection
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AppointmentRecurrence AppointmentRecurrence
		{
			get
			{
				return this.owningRecurrence;
			}
		}
		#endregion // AppointmentRecurrence

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator for the collection.
		/// </summary>
		/// <returns></returns>
		public VariancesEnumerator GetEnumerator() 
		{
			this.VerifyCollectionIsUpToDate( );

			// Brought up to date only here. Changes to the calendar made during the enumeration
			// don't rebuild the list.
			return new VariancesEnumerator(this); 
		}
		#endregion // GetEnumerator

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified appointment in the collection.
		/// </summary>
		/// <param name="obj">The appointment whose index is to be retrieved from the collection.</param>
		/// <returns>Index of the appointment</returns>
		public override int IndexOf( object obj ) 
		{
			// Without a calendar the list counts as empty: -1 here and 0 from Count.
			if ( null == this.CalendarInfo )
				return -1;

			this.VerifyCollectionIsUpToDate( );

			return this.List.IndexOf( obj );
		}
		#endregion // IndexOf

		#region Base Method Overloads (Count, All)
		/// <summary>
		/// Gets the number of objects in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				if ( null == this.CalendarInfo )
					return 0;

				this.VerifyCollectionIsUpToDate( );
				return base.Count;
			}
		}

		/// <summary>
		/// Gets all the appointments in an object array.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );

				return base.All;
			}
			set
			{
				// The contents come only from the calendar's appointments, so they can't be set.
				throw new NotSupportedException( );
			}
		}

		/// <summary>
		/// Returns true if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly 
		{
			// return true because VariancesCollection 
			// can only be modified by adding/removed appointments
			// from the associated UltraCalendarInfo's Appointments collection.
			get{ return true;}
		}
		#endregion // Base Method Overloads (Count, All)
		
		#region Serialization

		#region Ctor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected VariancesCollection( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( )
		{
			// An entry holding an Appointment is an item whatever its name; other entries are
			// matched by name. owningRecurrence stays null unless an OwningRecurrence entry is
			// read, and InitRecurrence can set it later.
			System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator( );
			while ( e.MoveNext( ) )
			{
                System.Runtime.Serialization.SerializationEntry entry = e.Current;

				if ( entry.ObjectType == typeof( Appointment )
					|| entry.ObjectType.IsSubclassOf( typeof( Appointment ) )
					|| entry.Value is Appointment )
				{
					Appointment appt = (Appointment)Utils.DeserializeProperty( entry, typeof( Appointment ), null );

					// Added straight to List, without the series checks that the rebuild makes.
					if ( null != appt )
						this.List.Add( appt );
					
					continue;
				}
				
				switch ( entry.Name )
				{
					case "OwningRecurrence": 
					{
						this.owningRecurrence = (AppointmentRecurrence)Utils.DeserializeProperty( entry, typeof( AppointmentRecurrence ), this.owningRecurrence );
						break;
					}
					case "Count":
					{
						// Used only as the capacity, never below 50. The items are the Appointment
						// entries read.
						this.initialCapacity = Math.Max( initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					}
					case "Tag":
					{
						this.DeserializeTag( entry );
						break;
					}
				}
			}
		}
		#endregion // Ctor

		#region ISerializable Members
		/// <summary>
		/// Implementation of <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/> member.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Only the owning recurrence, the count and the items are serialized to the layout file.
			//
			Utils.SerializeProperty( info, "OwningRecurrence", this.owningRecurrence );
			// Count and the indexer bring the list up to date first, so the rebuilt list is
			// written, each item named by its index. With no calendar Count is 0 and no items are
			// written.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );
		}
		#endregion // ISerializable Members

		#endregion // Serialization

		#region InitRecurrence

		internal void InitRecurrence( AppointmentRecurrence recurrence )
		{
			// Replaces the owner without touching the list. The next read rebuilds against the new
			// root only if the versions differ.
			this.owningRecurrence = recurrence;
		}

		#endregion // InitRecurrence

	}

	#region VariancesEnumerator Class

	/// <summary>
	/// Enumerator class of the <see cref="VariancesCollection"/> collection.
	/// </summary>
	public class VariancesEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		internal VariancesEnumerator( VariancesCollection variances ) : base( variances ) { }

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public Appointment Current
		{
			// Null if the current item is not an Appointment.
			get { return ((IEnumerator)this).Current as Appointment; }
		}
	}
	#endregion // VariancesEnumerator Class
}
