using System;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	/// <summary>Interface for data object to keep track of application version of each database.</summary>
	public interface IDatabaseVersionDao
	{
		/// <summary>Gets the application version of the database.</summary>
		/// <returns>The Application Version of the database.</returns>
		Version GetApplicationVersionOfDatabase();

		/// <summary>Sets the application version of the database.</summary>
		void SetApplicationVersionOfDatabase(Version applicationVersion);

		/// <summary>Returns a string unique to the Database which will be associated with the trace logs.</summary>
		string GetDatabaseTag();
	}
}
