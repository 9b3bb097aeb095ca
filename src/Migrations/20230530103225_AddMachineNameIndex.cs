/*
 * Adds an index on the Machine_Name column of the MonitoringDatas table when the migration is
 * applied, and drops it by name on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ApiEndpoints.Migrations
{
    /// <inheritdoc />
    public partial class AddMachineNameIndex : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No unique flag is passed, so rows may still share a machine name.
            migrationBuilder.CreateIndex(
                name: "IX_MonitoringDatas_Machine_Name",
                table: "MonitoringDatas",
                column: "Machine_Name");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name must match Up, or rollback cannot find the index.
            migrationBuilder.DropIndex(
                name: "IX_MonitoringDatas_Machine_Name",
                table: "MonitoringDatas");
        }
    }
}
