/*
 * Tracks a drag of the selected appointments in a timeline control, from start to drop or cancel.
 * StartDrag snapshots each appointment's start, end and occurrence state in AppointmentDescriptor
 * entries and records the starting owner and time. The caller then drives
 * AppointmentsDraggingHelper once per phase (Beginning, Moving, Ending, CopyStatusChanging). It
 * raises AppointmentsDragging so handlers can cancel, block owner changes or allow copies, then
 * shifts appointments, swaps owners, or adds or removes clones. Control-key handlers hooked
 * between StartDrag and EndDrag toggle copying. EndDrag either reverts from the snapshots or keeps
 * the moves, then resets all state and releases mouse capture.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;
using System.Collections.Generic;
using System.Drawing;


namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    internal class AppointmentDragManager
    {
        #region Member Variables

        /// <summary>
        /// One descriptor per dragged appointment, in the same order as
        /// readOnlyAppointmentsCollection, so index i in both lists is the same appointment; the
        /// clone and all-day code rely on this alignment.
        /// </summary>
        private List<AppointmentDescriptor> appointments = null;
        private Owner initialOwner = null;
        /// <summary>
        /// Owner of the last accepted position; it differs from initialOwner once the appointments
        /// have been moved to another owner.
        /// </summary>
        private Owner lastOwner = null;
        private DateTime initialDateTime = DateTime.MinValue;
        /// <summary>
        /// Time of the last accepted position; Moving shifts appointments by the difference from
        /// this value, not from initialDateTime.
        /// </summary>
        private DateTime lastDateTime = DateTime.MinValue;
        private UltraTimelineView control = null;
        /// <summary>
        /// Set on the first Moving phase; Ending does nothing unless it is true, and EndDrag uses
        /// it to decide whether to raise a change notice.
        /// </summary>
        private bool wasMoved = false;
        /// <summary>
        /// True while Control is held, either at StartDrag or through the key handlers; it selects
        /// the copy cursor and is passed to the drop event.
        /// </summary>
        private bool hasCopies = false;

        private ReadOnlyAppointmentsCollection readOnlyAppointmentsCollection = null;
        /// <summary>
        /// Clones built lazily by CopiedAppointments; null until first needed and after copies are
        /// removed or the drag ends.
        /// </summary>
        private ReadOnlyAppointmentsCollection copiedAppointments = null;

        #endregion // Member Variables

        #region Constructor

        internal AppointmentDragManager(UltraTimelineView control)
        {
            this.control = control;
        }

        #endregion // Constructor

        #region Properties

        #region Public

        /// <summary>
        /// True only between a successful StartDrag and EndDrag, because EndDrag sets the
        /// descriptor list to null.
        /// </summary>
        public bool IsDragging
        {
            get
            {
                return (null != this.appointments) && (this.appointments.Count > 0);
            }
        }

        #endregion // Public

        #region Private

        /// <summary>
        /// Returns null before any drag has started. On first access it clones every dragged
        /// appointment except occurrences of a recurring series. It then resets each clone to the
        /// snapshot start, end and initial owner, so copies land where the originals began rather
        /// than where they are being dragged. The result is cached until it is cleared.
        /// </summary>
        private ReadOnlyAppointmentsCollection CopiedAppointments
        {
            get
            {
                if (null == this.readOnlyAppointmentsCollection)
                    return null;

                if (null == this.copiedAppointments)
                {
                    this.copiedAppointments = new ReadOnlyAppointmentsCollection();

                    foreach (Appointment appt in this.readOnlyAppointmentsCollection)
                    {
                        // Do not clone variances of recurring appointments, only regular appointments because
                        // the recurrring appointments respond only to appointments without roots. A null entry
                        // keeps the copies aligned with the dragged appointments.
                        Appointment clone = appt.RecurringAppointmentRoot != null ? null : appt.Clone();
                        this.copiedAppointments.InternalList.Add(clone);
                    }

                    // We need to update the cloned appointments with their original location so they will be inserted at the 
                    // correct location, not where the selected appointments are currently, which is different if we are dragging.
                    for (int i = 0; i < this.appointments.Count; i++)
                    {
                        // Example: if the second selected appointment is a recurring occurrence,
                        // the copies are [clone, null, ...] and index 1 is skipped here, while
                        // index 0 still pairs with descriptor 0.
                        Appointment appointment = this.copiedAppointments[i];

                        if (appointment == null)
                            continue;

                        AppointmentDescriptor descriptor = this.appointments[i];

                        appointment.SetDateProperties(descriptor.InitialStart, descriptor.InitialEnd, true, false);

                        appointment.InternalSetOwner(this.initialOwner);
                    }
                }

                return this.copiedAppointments;
            }
        }

        public DateTime LastDateTime
        {
            get { return this.lastDateTime; }
        }

        public Owner LastOwner
        {
            get { return this.lastOwner; }
        }
        #endregion //Private

        #endregion // Properties

        #region Methods

        #region Public

        /// <summary>
        /// Returns false without starting when the starting owner is locked, an open editor on a
        /// selected appointment cannot be exited, or the start time is not enabled. Editors are
        /// exited before the date check, so a refused start can still leave them closed.
        /// </summary>
        public bool StartDrag(SelectedAppointmentsCollection selectedAppointments, Owner owner, DateTime dateTime)
        {
            EmbeddableEditorManager editMgr = this.control.EmbeddableEditorManager;

            if (null != owner && owner.Locked)
                return false;

            foreach (Appointment appointment in selectedAppointments)
            {
                if (editMgr.IsInEditMode(appointment))
                {
                    if (!editMgr.ExitEditMode(false, true))
                    {
                        return false;
                    }
                }
            }

            if (!ElementUtilities.EnabledStateFromDateRange(
                this.control,
                dateTime,
                dateTime,
                true))
            {
                return false;
            }

            // Drops clones left from an earlier drag so CopiedAppointments rebuilds them from this
            // selection.
            this.copiedAppointments = null;

            this.wasMoved = false;
            this.hasCopies = false;

            this.initialOwner = owner;
            this.lastOwner = this.initialOwner;

            this.initialDateTime = dateTime;
            this.lastDateTime = this.initialDateTime;

            this.readOnlyAppointmentsCollection = ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection(selectedAppointments);
            this.appointments = new List<AppointmentDescriptor>(this.readOnlyAppointmentsCollection.Count);

            foreach (Appointment appointment in this.readOnlyAppointmentsCollection)
                this.appointments.Add(new AppointmentDescriptor(appointment));

            // If Control is already held, copying starts on; the clones themselves are only added
            // on a later CopyStatusChanging phase.
            if ((Control.ModifierKeys & Keys.Control) != 0)
                this.hasCopies = true;

            // Unhooking first keeps the handlers from being attached twice when StartDrag runs
            // again; removing a delegate that is not attached does nothing.
            this.HookKeyDown(false);
            this.HookKeyDown(true);

            return true;
        }

        /// <summary>
        /// With cancel true, every appointment is restored from its snapshot and the copies are
        /// removed. The owner is restored only when owners are grouped separately. In both cases
        /// all drag state is then reset and capture is released.
        /// </summary>
        public void EndDrag(bool cancel)
        {
            bool revertOwner = (this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate);

            // Unhooked first so Control key events no longer toggle copies while the drag is being
            // torn down.
            this.HookKeyDown(false);

            if (cancel)
            {
                foreach (AppointmentDescriptor descriptor in this.appointments)
                    descriptor.Revert(this.initialOwner, revertOwner);

                // the copies that holding Control added go too
                this.AddRemoveCopiedAppointments(false);

                // Since we don't always end up firing the Modified
                // event on the appointment (e.g. if the appointment is
                // not moved) then we need to update the optimization cache
                // explicitly since we don't know if the caller of this method
                // will do it.
                //
                AppointmentsCollection appts = this.control.CalendarInfo.Appointments;

                foreach (Appointment appt in this.control.CalendarInfo.SelectedAppointments)
                    appts.UpdateOptimizationCaches(appt);

                this.control.UIElement.DirtyChildElements(true);
            }

            // Captured before the reset below, because the closing change notice depends on it.
            bool moved = this.wasMoved;

            Cursor.Current = Cursors.Default;

            this.appointments = null;
            this.initialOwner = null;

            this.wasMoved = false;
            this.hasCopies = false;

            this.initialDateTime = DateTime.MinValue;
            this.lastDateTime = this.initialDateTime;

            this.lastOwner = this.initialOwner;

            this.copiedAppointments = null;

            this.control.UIElement.TerminateCapture();

            // One collection-level notice covers all moved appointments after the state is
            // cleared.
            if (moved)
            {
                AppointmentsCollection appts = this.control.CalendarInfo.Appointments;
                appts.InternalNotifyPropChange(PropertyIds.Appointment);
            }
        }

        #endregion // Public 

        #region Private

        /// <summary>
        /// Removal works with a new delegate instance because delegates compare equal when they
        /// share a target and a method.
        /// </summary>
        private void HookKeyDown(bool hook)
        {
            if (hook)
            {
                this.control.KeyDown += new KeyEventHandler(this.control_KeyDown);
                this.control.KeyUp += new KeyEventHandler(this.control_KeyUp);
            }
            else
            {
                this.control.KeyDown -= new KeyEventHandler(this.control_KeyDown);
                this.control.KeyUp -= new KeyEventHandler(this.control_KeyUp);
            }
        }

        /// <summary>
        /// Switches copying on whenever a key event arrives with Control held.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
                this.OnControlKeyDownOrUp(true);
        }

        /// <summary>
        /// Switches copying off once a key is released with Control no longer held, e.g. releasing
        /// Control itself.
        /// </summary>
        private void control_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
                this.OnControlKeyDownOrUp(false);
        }

        /// <summary>
        /// Re-runs the helper at the last accepted time with the owner under the mouse, so only the
        /// copy state changes and the appointments do not move.
        /// </summary>
        private void OnControlKeyDownOrUp(bool down)
        {
            this.hasCopies = down;
            Point p = this.control.PointToClient(Control.MousePosition);
            Owner newOwner = this.control.OwnerFromPoint(p);

            this.AppointmentsDraggingHelper(
                AppointmentDragPhase.CopyStatusChanging,
                UIAction.MouseMove,
                this.lastDateTime,
                newOwner);
        }

        /// <summary>
        /// Returns false when dragging is not allowed or the drag was cancelled, in which case
        /// EndDrag(true) has already run. It returns true in every other case, including a disabled
        /// target time, where nothing changes.
        /// </summary>
        public bool AppointmentsDraggingHelper(AppointmentDragPhase phase, UIAction action, DateTime newDateTime, Owner newOwner)
        {
            TimelineViewAppointmentDragMode dragMode = this.control.AppointmentDragModeResolved;
            if (dragMode == TimelineViewAppointmentDragMode.NotAllowed)
                return false;

            // A disabled target time is ignored without raising an event; the drag stays active
            // and positions are left unchanged.
            if (!ElementUtilities.EnabledStateFromDateRange(
                this.control,
                newDateTime,
                newDateTime,
                true))
            {
                return true;
            }

            bool newOwnerLocked = null != newOwner && newOwner.Locked;

            bool controlIsPerOwnerCalendar = (this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate);
            // True when owners share one area or the owner is unchanged. When it is false during
            // Moving, each appointment gets the new owner.
            bool ownerChangeCheck = !controlIsPerOwnerCalendar || (newOwner == this.lastOwner);

            switch (phase)
            {
                case AppointmentDragPhase.Moving:
                    // Set even when the step below turns out to be a no-op, so a later Ending is
                    // still processed.
                    this.wasMoved = true;

                    if (newDateTime == this.lastDateTime && ownerChangeCheck)
                    {
                        return true;
                    }
                    break;

                case AppointmentDragPhase.Ending:
                    // An Ending with no prior movement raises no events and returns at once.
                    if (!this.wasMoved)
                        return true;

                    break;
                default:
                    break;
            }

            AppointmentsDraggingEventArgs eArgs = new AppointmentsDraggingEventArgs(
                phase,
                this.readOnlyAppointmentsCollection,
                this.initialDateTime,
                newDateTime,
                this.initialOwner,
                newOwner,
                Control.ModifierKeys);

            // Preset before the event; a handler may change it, but the lock is applied again
            // afterwards so a locked owner never accepts the appointments.
            eArgs.AllowOwnerChange = (dragMode == TimelineViewAppointmentDragMode.AcrossOwners && !newOwnerLocked);

            this.control.FireEvent(ControlWithActivityBaseEventIds.AppointmentsDragging, eArgs);

            bool allowOwnerChangeResolved = eArgs.AllowOwnerChange && !newOwnerLocked;

            bool cancel = eArgs.Cancel;

            bool allowCopy = eArgs.AllowCopy;
            bool allowMove = false;

            // ending the drag over a different owner when owner changes are not
            // allowed is treated as a cancelation, in which case the appointment
            // stays in its original position.
            //
            if ((phase == AppointmentDragPhase.Ending) &&
                !allowOwnerChangeResolved && (newOwner != this.initialOwner))
            {
                cancel = true;
            }

            // Cancelling reverts everything and returns false so the caller stops driving the
            // drag.
            if (cancel)
            {
                this.EndDrag(true);
                return false;
            }

            #region FireEvent

            switch (phase)
            {
                case AppointmentDragPhase.Beginning:

                    // clear other selection if the event wasn't canceled.
                    this.control.CalendarInfo.SelectedAppointments.ClearOtherCollections();

                    break;

                case AppointmentDragPhase.Moving:

                    // True when the pointer reaches an owner that is neither the initial nor the
                    // last one while owner changes are not allowed. Positions and cached values
                    // are then left as they are and the no-drop cursor shows.
                    allowMove = (newOwner != this.initialOwner) &&
                        (newOwner != this.lastOwner) && !allowOwnerChangeResolved;

                    DateTime prevDate = this.lastDateTime;
                    Owner prevOwner = this.lastOwner;

                    // first update the cached date and owner props
                    if (!allowMove)
                    {
                        this.lastOwner = newOwner;
                        this.lastDateTime = newDateTime;
                    }
                    else
                    {
                        Cursor.Current = Cursors.No;
                        return true;
                    }

                    // update the cached date and owner props
                    this.lastOwner = newOwner;
                    this.lastDateTime = newDateTime;

                    // calculate the time span we are changing to the
                    // appointment(s) by so we can use that as a multiplier/divider
                    // to the appropriate shift                                             
                    TimeScaleResolution res = this.control.PrimaryInterval.TimeScaleResolution;

                    // Delta is measured from the previous accepted time, so shifts accumulate step
                    // by step. Example: a 9:00–9:45 appointment dragged from 9:00 to 9:30 and then
                    // to 10:00 becomes 9:30–10:15 and then 10:00–10:45.
                    TimeSpan appointmentsDelta = newDateTime.Subtract(prevDate);
                    if (appointmentsDelta != TimeSpan.Zero || newOwner != prevOwner)
                    {
                        AppointmentsCollection appts = this.control.CalendarInfo.Appointments;

                        for (int i = 0; i < this.readOnlyAppointmentsCollection.Count; i++)
                        {
                            Appointment appointment = this.readOnlyAppointmentsCollection[i];

                            if (appointmentsDelta != TimeSpan.Zero)
                            {
                                DateTime apptStart = appointment.StartDateTime;
                                DateTime apptEnd = appointment.EndDateTime;

                                TimeSpan duration = apptEnd.Subtract(apptStart);

                                DateTime newStart = apptStart.Add(appointmentsDelta);
                                DateTime newEnd = newStart.Add(duration);

                                // all-day appointments can't have any portion 
                                // of their time shifted
                                if (appointment.AllDayEvent && res < TimeScaleResolution.TwentyFourHours)
                                {
                                    DateTime originalStart = this.appointments[i].InitialStart.Date;

                                    duration = this.appointments[i].InitialEnd.Subtract(this.appointments[i].InitialStart);

                                    DateTime newDateOnlyTime = newDateTime.Date;

                                    int offset = (int)newDateOnlyTime.Subtract(originalStart).TotalDays;

                                    newStart = this.appointments[i].InitialStart.AddDays(offset);
                                    newEnd = newStart.Add(duration);
                                }

                                appointment.SetDateProperties(newStart, newEnd, false);

                                // An unmodified occurrence of a series is turned into a variance
                                // for its start and end; the descriptor remembers this so Revert
                                // can undo it.
                                if (appointment.RecurringAppointmentRoot != null && !appointment.IsVariance)
                                    appointment.MakeVarianceHelper(AppointmentPropIds.StartDateTime | AppointmentPropIds.EndDateTime);

                                appts.UpdateOptimizationCaches(appointment);
                            }

                            if (ownerChangeCheck == false)
                            {
                                appointment.Owner = newOwner;
                            }
                        }

                        appts.InternalNotifyPropChange(PropertyIds.Appointment);

                        this.control.UIElement.DirtyChildElements(true);
                    }
                    break;
                case AppointmentDragPhase.Ending:
                    {
                        // Built before EndDrag because EndDrag sets copiedAppointments to null;
                        // the arguments keep the current references.
                        AppointmentsDragDropEventArgs eArgs2 = new AppointmentsDragDropEventArgs(
                            this.readOnlyAppointmentsCollection,
                            this.copiedAppointments,
                            this.initialOwner,
                            newOwner,
                            this.hasCopies);

                        // Keeps the moved positions, unhooks the key handlers and releases capture
                        // before the drop event is raised.
                        this.EndDrag(false);

                        this.control.FireEvent(ControlWithActivityBaseEventIds.AppointmentsDragDrop, eArgs2);

                        // get around for BR02276
                        if (eArgs2.ClearSelectedAppointments)
                            this.control.CalendarInfo.SelectedAppointments.Clear();

                        break;
                    }
                case AppointmentDragPhase.CopyStatusChanging:
                    // Copies are added or removed only when a handler allowed copying and the
                    // target owner is not locked; hasCopies was already updated by the key
                    // handler.
                    if (allowCopy && !newOwnerLocked)
                    {
                        this.AddRemoveCopiedAppointments(this.hasCopies);
                    }
                    break;
                default:
                    break;
            }

            #endregion // FireEvent

            // No-drop cursor when the move is blocked or the owner is locked; otherwise the copy
            // or move cursor from the event arguments, falling back to the control's own cursors.
            Cursor cursor = Cursors.Default;

            if (allowMove || newOwnerLocked)
            {
                cursor = Cursors.No;
            }
            else
            {
                bool isCopying = allowCopy && this.hasCopies;

                cursor = isCopying ?
                    eArgs.CopyCursor ?? this.control.DragPlusCursor :
                    eArgs.MoveCursor ?? this.control.DragCursor;

            }

            Cursor.Current = cursor;

            return true;
        }

        private void UpdateLastDateTimeAndOwner(Owner newOwner, DateTime newDateTime)
        {
            this.lastOwner = newOwner;
            this.lastDateTime = newDateTime;
        }

        /// <summary>
        /// Adding sets each clone to the initial owner and adds only those not already in the
        /// collection, so repeated Control presses do not add duplicates. Removing takes out those
        /// present and drops the cache, so the next add builds fresh clones. It does nothing when
        /// no drag is active.
        /// </summary>
        private void AddRemoveCopiedAppointments(bool add)
        {
            if (!this.IsDragging)
                return;

            // get the copies collection, creating it if it wasn't
            ReadOnlyAppointmentsCollection copies = this.CopiedAppointments;

            UltraCalendarInfo info = this.control.CalendarInfo;

            AppointmentsCollection apptsColl = info.Appointments;

            if (add)
            {
                foreach (Appointment appointment in copies)
                    if (appointment != null) appointment.InternalSetOwner(this.initialOwner);

                List<Appointment> newAppointments = new List<Appointment>(copies.Count);

                foreach (Appointment appointment in copies)
                {
                    if (appointment != null && !apptsColl.ContainsInstance(appointment))
                    {
                        newAppointments.Add(appointment);
                    }
                }

                info.Appointments.AddRange(newAppointments.ToArray());
            }
            else
            {
                foreach (Appointment appointment in copies)
                    if (appointment != null && apptsColl.ContainsInstance(appointment))
                        info.Appointments.Remove(appointment);

                this.copiedAppointments = null;
            }

            // Add/Remove now doesn't swap the instance. Editing views need
            // to be redirtied.
            //
            this.control.UIElement.DirtyChildElements(true);
        }

        #endregion //Private

        #region IDisposable.Dispose

        /// <summary>
        /// An active drag is cancelled and reverted before the handlers are unhooked.
        /// </summary>
        public void Dispose()
        {
            if (this.IsDragging)
                this.EndDrag(true);

            this.HookKeyDown(false);
        }

        #endregion // IDisposable.Dispose

        #endregion // Methods

        #region AppointmentDescriptor

        /// <summary>
        /// Snapshot of one dragged appointment, taken at StartDrag and used to restore it on cancel
        /// and to place clones and all-day moves.
        /// </summary>
        internal class AppointmentDescriptor
        {
            #region Member Variables

            private Appointment appointment = null;

            private DateTime initialStart = DateTime.MinValue;
            private DateTime initialEnd = DateTime.MinValue;

            /// <summary>
            /// True when the appointment began as a plain occurrence of a series, so a variance
            /// created during the drag must be undone on revert.
            /// </summary>
            private bool wasUnmodifiedOccurrence = false;

            #endregion // Member Variables			

            #region Constructor

            internal AppointmentDescriptor(Appointment appointment)
            {
                this.appointment = appointment;

                this.initialStart = appointment.StartDateTime;
                this.initialEnd = appointment.EndDateTime;

                if (this.appointment.RecurringAppointmentRoot != null && !this.appointment.IsVariance)
                    this.wasUnmodifiedOccurrence = true;
            }

            #endregion // Constructor

            #region Methods

            /// <summary>
            /// Restores the snapshot dates first. The owner is restored only when revertOwner is
            /// true. The variance is undone last, and only when the appointment started as a plain
            /// occurrence.
            /// </summary>
            internal void Revert(Owner initialOwner, bool revertOwner)
            {
                this.appointment.SetDateProperties(this.initialStart, this.initialEnd, true, true);

                if (revertOwner)
                    this.appointment.Owner = initialOwner;

                if (this.wasUnmodifiedOccurrence)
                    this.appointment.UndoVariance();
            }

            #endregion // Methods

            #region Properties

            #region Internal

            internal DateTime InitialStart
            {
                get { return this.initialStart; }
            }

            internal DateTime InitialEnd
            {
                get { return this.initialEnd; }
            }

            #endregion // Internal

            #endregion // Properties
        }

        #endregion // AppointmentDescriptor
    }
}
