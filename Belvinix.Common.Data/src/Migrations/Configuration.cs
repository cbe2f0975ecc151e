namespace Belvinix.Common.Data.Migrations {
	using System.Data.Entity.Migrations;

	/// <summary>
	/// Implements IDbMigrationsConfiguration
	/// </summary>
	public sealed class Configuration : DbMigrationsConfiguration<BelvinixContext> {
		/// <summary>
		/// Construct a new Configuration object that will disable automatic migrations
		/// </summary>
		public Configuration() {
			// With this off, model changes not covered by a written migration are not applied to
			// the schema.
			this.AutomaticMigrationsEnabled = false;
		}

		/// <summary>
		/// Empty on purpose: running migrations inserts no data.
		/// </summary>
		protected override void Seed(BelvinixContext context) {
		}
	}
}
