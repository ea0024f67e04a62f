// Stand-in for VistaDB's ADO.NET provider, which is not available here: a DbConnection that hands every call on to
// SQLite (Mono.Data.Sqlite) on the file that the VistaDB connection string names ("Data Source=...\file.vdb4").
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
	public class VistaDBConnection : DbConnection
	{
		private readonly SqliteConnection Inner = new SqliteConnection();
		private string VistaConnectionString = string.Empty;

		public VistaDBConnection(string ConnectionString)
		{
			Inner.StateChange += (Sender, Args) => OnStateChange(Args);
			this.ConnectionString = ConnectionString;
		}

		public override string ConnectionString
		{
			get { return VistaConnectionString; }
			set
			{
				VistaConnectionString = value ?? string.Empty;
				DbConnectionStringBuilder VistaBuilder = new DbConnectionStringBuilder { ConnectionString = VistaConnectionString };
				object FileName;
				SqliteConnectionStringBuilder SqliteBuilder = new SqliteConnectionStringBuilder();
				// Only Data Source is carried over to SQLite; unlike VistaDB's provider, which
				// also reads keys such as Open Mode, this stub drops every other key, and with no
				// Data Source the connection gets no file.
				if (VistaBuilder.TryGetValue("Data Source", out FileName))
				{
					SqliteBuilder.DataSource = (string)FileName;
				}
				Inner.ConnectionString = SqliteBuilder.ConnectionString;
			}
		}

		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }
		protected override DbProviderFactory DbProviderFactory { get { return SqliteFactory.Instance; } }

		public override void Open()
		{
			Inner.Open();
		}

		public override void Close()
		{
			Inner.Close();
		}

		public override void ChangeDatabase(string DatabaseName)
		{
			Inner.ChangeDatabase(DatabaseName);
		}

		protected override DbCommand CreateDbCommand()
		{
			return Inner.CreateCommand();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel Level)
		{
			return Inner.BeginTransaction(Level);
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				Inner.Dispose();
			}
			base.Dispose(Disposing);
		}
	}
}
