using System;
using System.Data;

namespace Ralvanor.Editor
{
	/// <summary>
	/// Data set behind the log window: one table Log of Id, Time and Data.
	/// </summary>
	public class MainDS : DataSet
	{
		public LogDataTable Log { get; } = new LogDataTable();

		public MainDS()
		{
			Tables.Add(Log);
		}

		public class LogDataTable : DataTable
		{
			public LogDataTable() : base("Log")
			{
				DataColumn id = Columns.Add("Id", typeof(int));
				id.AutoIncrement = true;
				Columns.Add("Time", typeof(DateTime));
				Columns.Add("Data", typeof(string));
			}

			public DataRow AddLogRow(DateTime time, string data)
			{
				return Rows.Add(null, time, data);
			}
		}
	}
}
