/*
 * Adds an Emails table to the SQLite schema and removes it on rollback: Up creates it with an
 * integer key and a required text address, and Down drops it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ApiEndpoints.Migrations
{
    /// <inheritdoc />
    public partial class AddEmailTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Sqlite:Autoincrement annotation has SQLite generate each Id, matching
            // ValueGeneratedOnAdd in the model snapshot.
            migrationBuilder.CreateTable(
                name: "Emails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Emails", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes every stored address along with the table.
            migrationBuilder.DropTable(
                name: "Emails");
        }
    }
}
