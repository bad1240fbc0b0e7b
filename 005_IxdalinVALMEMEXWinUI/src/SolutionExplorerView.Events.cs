namespace Ixdalin.VALMEMEX.Win.UI
{
	using Ixdalin.VALMEMEX.Domain;

	public partial class SolutionExplorerView : Ixdalin.VALMEMEX.Domain.IxdalinUserControl
	{
		#region Events

		/// <summary>
		/// Fires when the user wants to delete an existing point type.
		/// </summary>
		public event DeletePointTypeHandler DeletePointType;

		/// <summary>
		/// Fires when the user wants to delete an existing area.
		/// </summary>
		public event DeleteAreaHandler DeleteArea;

		/// <summary>
		/// Fires when the user wants to assign a device to an area.
		/// </summary>
		public event AssignDeviceToAreaHandler AssignDeviceToArea;

		/// <summary>
		/// Fires when the user wants to create a new operation set.
		/// </summary>
		public event CreateOperationSetHandler CreateOperationSet;

		/// <summary>
		/// Fires when the user wants to copy an existing operation set.
		/// </summary>
		public event CopyOperationSetHandler CopyOperationSet;

		/// <summary>
		/// Fires when the user wants to delete an existing operation set.
		/// </summary>
		public event DeleteOperationSetHandler DeleteOperationSet;

		/// <summary>
		/// Fires when the user wants to create a new day model.
		/// </summary>
		public event CreateDayModelHandler CreateDayModel;

		/// <summary>
		/// Fires when the user wants to delete an existing day model.
		/// </summary>
		public event DeleteDayModelHandler DeleteDayModel;

		/// <summary>
		/// Fires when the user wants to create a new time model.
		/// </summary>
		public event CreateTimeModelHandler CreateTimeModel;

		/// <summary>
		/// Fires when the user wants to delete an existing time model.
		/// </summary>
		public event DeleteTimeModelHandler DeleteTimeModel;

		/// <summary>
		/// Fires when the user wants to create a new holiday.
		/// </summary>
		public event CreateHolidayHandler CreateHoliday;

		/// <summary>
		/// Fires when the user wants to delete an existing holiday.
		/// </summary>
		public event DeleteHolidayHandler DeleteHoliday;

		/// <summary>
		/// Fires when the user wants to create a new area time model.
		/// </summary>
		public event CreateAreaTimeModelHandler CreateAreaTimeModel;

		/// <summary>
		/// Fires when the user wants to delete an existing a area time model.
		/// </summary>
		public event DeleteAreaTimeModelHandler DeleteAreaTimeModel;

		/// <summary>
		/// Fires when the user wants to create a new access profile.
		/// </summary>
		public event CreateAccessProfileHandler CreateAccessProfile;

		/// <summary>
		/// Fires when the user wants to delete an existing access profile.
		/// </summary>
		public event DeleteAccessProfileHandler DeleteAccessProfile;

		/// <summary>
		/// Event will be fired when the user creates a new SmartkeyProfile
		/// </summary>
		public event CreateSmartkeyProfileHandler CreateSmartkeyProfile;

		/// <summary>
		/// Event will be fired if the user deletes an existing SmartkeyProfile
		/// </summary>
		public event DeleteSmartkeyProfileHandler DeleteSmartkeyProfile;

		/// <summary>
		/// Fires when the user wants to create a new user.
		/// </summary>
		public event CreateUserHandler CreateUser;

		/// <summary>
		/// Fires when the user wants to copy an existing user.
		/// </summary>
		public event CopyUserHandler CopyUser;

		/// <summary>
		/// Fires when the user wants to delete an existing user.
		/// </summary>
		public event DeleteUserHandler DeleteUser;

		/// <summary>
		/// Fires when the user wants to create a new schedule.
		/// </summary>
		public event CreateScheduleHandler CreateSchedule;

		/// <summary>
		/// Fires when the user wants to delete an existing schedule.
		/// </summary>
		public event DeleteScheduleHandler DeleteSchedule;

		/// <summary>
		/// Fires when the user wants to create an new IP Receiver
		/// </summary>
		public event CreateIPReceiverHandler CreateIPReceiver;

		/// <summary>
		/// Fires when the user wants to create an new IP Receiver on paste
		/// </summary>
		public event CreateIPReceiverOnPasteHandler CreateIPReceiverOnPaste;

		/// <summary>
		/// Fires when the user wants to delete an exisiting IPReceiver
		/// </summary>
		public event DeleteIPReceiverHandler DeleteIPReceiver;

		#endregion
	}
}
