/*
 * Two read-only record types for reservation data. ReservesTables links a reservation id to a
 * table id, one pair per instance. Reserves carries a full reservation as 25 string fields. Every
 * value, including counts, durations, flags and timestamps, is kept as text exactly as it was
 * passed in, so any parsing as numbers or dates happens in the calling code. Neither type has
 * setters, so changing a value means building a new instance.
 */
using System;

namespace dordeRa.Entity
{
    /// <summary>
    /// Holds one reservation-to-table pair; nothing here stops two instances from holding the same
    /// pair.
    /// </summary>
    class ReservesTables
    {
        private string ReserveId;
        private string TableId;
        public ReservesTables(string ReserveId, string TableId)
        {
            this.ReserveId = ReserveId;
            this.TableId = TableId;
        }
        public string getReserveId()
        {
            return ReserveId;

        }
        public string getTableId()
        {
            return TableId;

        }
    }

    /// <summary>
    /// All 25 fields are strings taken by position through one constructor. Swapping two arguments
    /// therefore still compiles and quietly stores each value in the other's field, so the argument
    /// order has to follow the field order exactly.
    /// </summary>
    class Reserves
    {
        private string Id;
        private string Created;
        private string LastChangedTerminalId;
        private string Revision;
        private string SyncRevision;
        /// <summary>
        /// This string field is named DateTime, so inside this class the simple name DateTime
        /// refers to the field, not to System.DateTime. Any date logic added here has to write
        /// System.DateTime in full.
        /// </summary>
        private string DateTime;
        private string ActivityType;
        private string GuestsCount;
        private string Duration;
        private string Comment;
        private string ShouldRemind;
        private string CreatedByUserId;
        private string ModifiedByUserId;
        private string Modified;
        private string GuestComing;
        private string GuestGoOut;
        private string Status;
        private string CancelCause;
        private string OrderId;
        private string ExternalId;
        private string Number;
        /// <summary>
        /// This yes/no value is held as text, so any test on it compares strings, not booleans.
        /// </summary>
        private string IsBanquet;
        private string CustomerId;
        private string Phone;
        private string Email;
        /// <summary>
        /// The parameters share the field names, which is why every assignment goes through this.
        /// Without it, each line would assign a parameter to itself and leave the field null.
        /// Values are stored as given, with no null check, trimming or validation.
        /// </summary>
        public Reserves(string Id, string Created, string LastChangedTerminalId, string Revision, string SyncRevision, string DateTime, string ActivityType, string GuestsCount, string Duration, string Comment, string ShouldRemind, string CreatedByUserId, string ModifiedByUserId, string Modified, string GuestComing, string GuestGoOut, string Status, string CancelCause, string OrderId, string ExternalId, string Number, string IsBanquet, string CustomerId, string Phone, string Email)
        {
            this.Id = Id;
            this.Created = Created;
            this.LastChangedTerminalId = LastChangedTerminalId;
            this.Revision = Revision;
            this.SyncRevision = SyncRevision;
            this.DateTime = DateTime;
            this.ActivityType = ActivityType;
            this.GuestsCount = GuestsCount;
            this.Duration = Duration;
            this.Comment = Comment;
            this.ShouldRemind = ShouldRemind;
            this.CreatedByUserId = CreatedByUserId;
            this.ModifiedByUserId = ModifiedByUserId;
            this.Modified = Modified;
            this.GuestComing = GuestComing;
            this.GuestGoOut = GuestGoOut;
            this.Status = Status;
            this.CancelCause = CancelCause;
            this.OrderId = OrderId;
            this.ExternalId = ExternalId;
            this.Number = Number;
            this.IsBanquet = IsBanquet;
            this.CustomerId = CustomerId;
            this.Phone = Phone;
            this.Email = Email;
        }
        /// <summary>
        /// Each getter below returns its field unchanged, including null if null was passed to the
        /// constructor.
        /// </summary>
        public string getId()
        {
            return Id;

        }
        public string getCreated()
        {
            return Created;

        }
        public string getLastChangedTerminalId()
        {
            return LastChangedTerminalId;

        }
        public string getRevision()
        {
            return Revision;

        }
        public string getSyncRevision()
        {
            return SyncRevision;

        }
        public string getDateTime()
        {
            return DateTime;

        }
        public string getActivityType()
        {
            return ActivityType;

        }
        public string getGuestsCount()
        {
            return GuestsCount;

        }
        public string getDuration()
        {
            return Duration;

        }
        public string getComment()
        {
            return Comment;

        }
        public string getShouldRemind()
        {
            return ShouldRemind;

        }
        public string getCreatedByUserId()
        {
            return CreatedByUserId;

        }
        public string getModifiedByUserId()
        {
            return ModifiedByUserId;

        }
        public string getModified()
        {
            return Modified;

        }
        public string getGuestComing()
        {
            return GuestComing;

        }
        public string getGuestGoOut()
        {
            return GuestGoOut;

        }
        public string getStatus()
        {
            return Status;

        }
        public string getCancelCause()
        {
            return CancelCause;

        }
        public string getOrderId()
        {
            return OrderId;

        }
        public string getExternalId()
        {
            return ExternalId;

        }
        public string getNumber()
        {
            return Number;

        }
        public string getIsBanquet()
        {
            return IsBanquet;

        }
        public string getCustomerId()
        {
            return CustomerId;

        }
        public string getPhone()
        {
            return Phone;

        }
        public string getEmail()
        {
            return Email;

        }
    }
}
