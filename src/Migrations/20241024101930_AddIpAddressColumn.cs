/*
 * Adds a nullable text column, Machine_IpAddress, to the MonitoringDatas table, and removes it
 * when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace ApiEndpoints.Migrations
{
    /// <inheritdoc />
    public partial class AddIpAddressColumn : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no default value when the column is added.
            migrationBuilder.AddColumn<string>(
                name: "Machine_IpAddress",
                table: "MonitoringDatas",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes the column and every value stored in it.
            migrationBuilder.DropColumn(
                name: "Machine_IpAddress",
                table: "MonitoringDatas");
        }
    }
}
