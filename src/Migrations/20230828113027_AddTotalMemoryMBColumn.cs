/*
 * Adds a nullable 64-bit integer column, Machine_TotalMemoryMB, to the MonitoringDatas table, and
 * drops it again when the migration is reverted. Up and Down are exact inverses, so the schema can
 * move forward and back across this step. BuildTargetModel records the whole entity model as it
 * stands once Up has run. In that model, MonitoringData keeps its owned Machine in its own row and
 * stores its owned Network, Services, Sources and Volumes collections in separate tables keyed
 * back by MonitoringDataId. Each Source folds a FilesStats record, and the eight Stats records
 * inside it, into its own row, and keeps its TargetInfos in another table.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ApiEndpoints.Data;

#nullable disable

namespace ApiEndpoints.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DataContext))]
    [Migration("20230828113027_AddTotalMemoryMBColumn")]
    public class AddTotalMemoryMBColumn : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column name is the owned Machine navigation's name plus the property name,
            // because Machine is stored in the MonitoringDatas table (see the OwnsOne below). The
            // column must match the nullable long TotalMemoryMB property declared in
            // BuildTargetModel. Because it is nullable and has no default, rows that exist before
            // Up runs end up with NULL in this column rather than 0. The INTEGER column type holds
            // the full long range.
            migrationBuilder.AddColumn<long>(
                name: "Machine_TotalMemoryMB",
                table: "MonitoringDatas",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored total-memory value. Applying Up again
            // afterwards brings the column back with all rows NULL, not with the old figures.
            migrationBuilder.DropColumn(
                name: "Machine_TotalMemoryMB",
                table: "MonitoringDatas");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "7.0.4");

            // Email has a store-generated integer key. IsRequired makes its EmailAddress column
            // NOT NULL, so an Email saved without an address fails at the database.
            modelBuilder.Entity("Common.Entities.Email", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("EmailAddress")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Passing a null schema puts the table in the provider's default schema. The
                    // cast picks the ToTable overload that takes a string schema.
                    b.ToTable("Emails", (string)null);
                });

            // Neither name column is required, so a map row may hold NULL for either the original
            // or the new machine name. No index or uniqueness rule is declared on OriginalName, so
            // duplicate originals are not rejected here.
            modelBuilder.Entity("Common.Entities.MachineNameMap", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("NewMachineName")
                        .HasColumnType("TEXT");

                    b.Property<string>("OriginalName")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("MachineNameMaps", (string)null);
                });

            // This first block for MonitoringData declares only its scalar columns, key and
            // indexes. Its owned parts are configured in the second block for the same type
            // further down, and both blocks add to one entity.
            modelBuilder.Entity("Common.Entities.MonitoringData", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Granularity is stored as a plain integer. The JSON-name annotations on it
                    // and on other properties live only in the model; column names still follow
                    // the property names, as the Machine_TotalMemoryMB column added in Up shows.
                    b.Property<int>("Granularity")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "granularity");

                    // Timestamp is a long kept in an INTEGER column, so ordering and range filters
                    // on it compare numerically.
                    b.Property<long>("Timestamp")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "timestamp");

                    b.HasKey("Id");

                    // Granularity and Timestamp get two separate single-column indexes, not one
                    // composite index. A query that filters on both can use one of them, not a
                    // combined key.
                    b.HasIndex("Granularity");

                    b.HasIndex("Timestamp");

                    b.ToTable("MonitoringDatas", (string)null);
                });

            // Repeating Entity for the same type continues configuring MonitoringData. Here it
            // only declares the owned navigations and the tables they live in.
            modelBuilder.Entity("Common.Entities.MonitoringData", b =>
                {
                    // Machine is an owned single value mapped to MonitoringDatas itself, which is
                    // why its columns carry the Machine_ prefix. Its key, MonitoringDataId, is
                    // also its foreign key to the owner. So each MonitoringData row holds at most
                    // one Machine, in the same row, and no separate Machine table exists.
                    b.OwnsOne("Common.Entities.Machine", "Machine", b1 =>
                        {
                            b1.Property<int>("MonitoringDataId")
                                .HasColumnType("INTEGER");

                            b1.Property<long?>("AvailableMemoryMB")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "available-memoryMB");

                            b1.Property<float?>("Cpu")
                                .HasColumnType("REAL")
                                .HasAnnotation("Relational:JsonPropertyName", "cpu");

                            // This Id is an ordinary integer column, not the key. It is not
                            // generated, so whatever value the object carries is stored as is.
                            b1.Property<int>("Id")
                                .HasColumnType("INTEGER");

                            // MachineStatus is a non-nullable int, so a row with a Machine always
                            // stores a status number.
                            b1.Property<int>("MachineStatus")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "machine-status");

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "name");

                            // This is the property behind the column that Up adds. It is declared
                            // long? so it matches the nullable INTEGER column, and rows written
                            // before this step read back as null.
                            b1.Property<long?>("TotalMemoryMB")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "total-memoryMB");

                            b1.Property<long?>("VideoMediasQueue")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "video-medias-queue");

                            b1.HasKey("MonitoringDataId");

                            // The index on the Machine name sits on the Machine_Name column of
                            // MonitoringDatas, so lookups of monitoring rows by machine name can
                            // use it.
                            b1.HasIndex("Name");

                            b1.ToTable("MonitoringDatas", (string)null);

                            b1.HasAnnotation("Relational:JsonPropertyName", "machine");

                            b1.WithOwner()
                                .HasForeignKey("MonitoringDataId");
                        });

                    // Network is an owned collection with its own table. Each row has a generated
                    // Id key and points to its owner through MonitoringDataId. That foreign key is
                    // indexed, so loading one MonitoringData's networks can seek rather than scan.
                    b.OwnsMany("Common.Entities.Network", "Network", b1 =>
                        {
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("INTEGER");

                            // Byte counters are nullable longs. A missing value is stored as NULL
                            // and stays distinct from a real count of 0.
                            b1.Property<long?>("BytesReceived")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "bytes-received");

                            b1.Property<long?>("BytesSent")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "bytes-sent");

                            b1.Property<int>("MonitoringDataId")
                                .HasColumnType("INTEGER");

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "network-name");

                            b1.HasKey("Id");

                            b1.HasIndex("MonitoringDataId");

                            b1.ToTable("Network", (string)null);

                            b1.HasAnnotation("Relational:JsonPropertyName", "networks");

                            b1.WithOwner()
                                .HasForeignKey("MonitoringDataId");
                        });

                    // Services uses the same layout as Network: its own ServiceInfo table, a
                    // generated Id, and an indexed MonitoringDataId foreign key. ServiceName and
                    // Status are both required text.
                    b.OwnsMany("Common.Entities.ServiceInfo", "Services", b1 =>
                        {
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("INTEGER");

                            b1.Property<int>("MonitoringDataId")
                                .HasColumnType("INTEGER");

                            b1.Property<string>("ServiceName")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "service-name");

                            // The nullable DateTimeOffset is stored in a TEXT column, so the
                            // offset travels with the stored value. Comparing these values in SQL
                            // works on the stored text, not on time values.
                            b1.Property<DateTimeOffset?>("StartTime")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "start-time");

                            b1.Property<string>("Status")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "status");

                            b1.HasKey("Id");

                            b1.HasIndex("MonitoringDataId");

                            b1.ToTable("ServiceInfo", (string)null);

                            b1.HasAnnotation("Relational:JsonPropertyName", "services");

                            b1.WithOwner()
                                .HasForeignKey("MonitoringDataId");
                        });

                    // Sources is an owned collection in the Source table, keyed by a generated Id
                    // and linked to MonitoringData through an indexed MonitoringDataId. Each
                    // Source in turn owns one FilesStats and a TargetInfos collection, so saving
                    // or deleting a MonitoringData carries this whole tree with it.
                    b.OwnsMany("Common.Entities.Source", "Sources", b1 =>
                        {
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("INTEGER");

                            b1.Property<long?>("AvgDownloadBytesPerSec")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "avg-download-bytes");

                            b1.Property<long?>("AvgUploadBytesPerSec")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "avg-upload-bytes");

                            b1.Property<int>("MonitoringDataId")
                                .HasColumnType("INTEGER");

                            b1.Property<string>("Path")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "path");

                            b1.Property<long?>("PendingNotifications")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "pending-notifications");

                            b1.HasKey("Id");

                            b1.HasIndex("MonitoringDataId");

                            b1.ToTable("Source", (string)null);

                            b1.HasAnnotation("Relational:JsonPropertyName", "sources");

                            b1.WithOwner()
                                .HasForeignKey("MonitoringDataId");

                            // FilesStats is owned one-to-one by Source and mapped to the Source
                            // table. Its key SourceId is the owning Source's Id, so its columns
                            // are extra columns on the Source row rather than a separate table.
                            b1.OwnsOne("Common.Entities.FilesStats", "FilesStats", b2 =>
                                {
                                    b2.Property<int>("SourceId")
                                        .HasColumnType("INTEGER");

                                    // Like Machine's Id, this Id is a plain, non-generated integer
                                    // column and plays no part in the key.
                                    b2.Property<int>("Id")
                                        .HasColumnType("INTEGER");

                                    b2.HasKey("SourceId");

                                    b2.ToTable("Source", (string)null);

                                    b2.HasAnnotation("Relational:JsonPropertyName", "files-stats");

                                    b2.WithOwner()
                                        .HasForeignKey("SourceId");

                                    // Archived is a Stats value nested inside FilesStats and also
                                    // mapped to the Source table. Its key FilesStatsSourceId
                                    // chains back through FilesStats to the Source Id, so one
                                    // Source row carries Count, Id and Size columns for each of
                                    // the eight Stats navigations. Those columns are told apart by
                                    // the navigation path in their names.
                                    b2.OwnsOne("Common.Entities.Stats", "Archived", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            // Count and Size are nullable longs. An absent figure
                                            // stays NULL instead of being read back as 0.
                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "archived");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Failed is another Stats instance with the same three columns
                                    // and the same chained key. The separate OwnsOne call is what
                                    // gives it its own column set on the Source row.
                                    b2.OwnsOne("Common.Entities.Stats", "Failed", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "failed");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Ignored repeats the Stats layout. Adding a property to Stats
                                    // would add one column per navigation, that is, eight new
                                    // columns on Source.
                                    b2.OwnsOne("Common.Entities.Stats", "Ignored", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "ignored");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Modified follows the same pattern: its key reuses the Source
                                    // Id, so it cannot exist without its Source row.
                                    b2.OwnsOne("Common.Entities.Stats", "Modified", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "modified");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Pending has the same layout. Its JSON name differs from the
                                    // sibling navigations' names, while the columns still follow
                                    // the navigation name.
                                    b2.OwnsOne("Common.Entities.Stats", "Pending", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "pending");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Reclaimed also maps to Source, with its key tied back to the
                                    // owning FilesStats.
                                    b2.OwnsOne("Common.Entities.Stats", "Reclaimed", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "reclaimed");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Replicated uses the identical Stats shape under its own
                                    // navigation.
                                    b2.OwnsOne("Common.Entities.Stats", "Replicated", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "replicated");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // Unprocessed is the last of the eight Stats navigations on
                                    // FilesStats, each declared with its own OwnsOne.
                                    b2.OwnsOne("Common.Entities.Stats", "Unprocessed", b3 =>
                                        {
                                            b3.Property<int>("FilesStatsSourceId")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Count")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "count");

                                            b3.Property<int>("Id")
                                                .HasColumnType("INTEGER");

                                            b3.Property<long?>("Size")
                                                .HasColumnType("INTEGER")
                                                .HasAnnotation("Relational:JsonPropertyName", "size");

                                            b3.HasKey("FilesStatsSourceId");

                                            b3.ToTable("Source", (string)null);

                                            b3.HasAnnotation("Relational:JsonPropertyName", "unprocessed");

                                            b3.WithOwner()
                                                .HasForeignKey("FilesStatsSourceId");
                                        });

                                    // These calls register the eight owned Stats navigations of
                                    // FilesStats so the model includes each one by name.
                                    b2.Navigation("Archived");

                                    b2.Navigation("Failed");

                                    b2.Navigation("Ignored");

                                    b2.Navigation("Modified");

                                    b2.Navigation("Pending");

                                    b2.Navigation("Reclaimed");

                                    b2.Navigation("Replicated");

                                    b2.Navigation("Unprocessed");
                                });

                            // TargetInfos is owned by Source but lives in its own TargetInfo
                            // table. Each row has a generated Id, and SourceId is both the indexed
                            // foreign key and the link back to the Source row. Deleting a Source
                            // therefore affects its targets as owned data.
                            b1.OwnsMany("Common.Entities.TargetInfo", "TargetInfos", b2 =>
                                {
                                    b2.Property<int>("Id")
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("INTEGER");

                                    // AccessTier, Bucket, Container and Type are all required
                                    // text, so each target row must supply all four, even as empty
                                    // strings.
                                    b2.Property<string>("AccessTier")
                                        .IsRequired()
                                        .HasColumnType("TEXT")
                                        .HasAnnotation("Relational:JsonPropertyName", "access-tier");

                                    b2.Property<string>("Bucket")
                                        .IsRequired()
                                        .HasColumnType("TEXT")
                                        .HasAnnotation("Relational:JsonPropertyName", "bucket");

                                    b2.Property<string>("Container")
                                        .IsRequired()
                                        .HasColumnType("TEXT")
                                        .HasAnnotation("Relational:JsonPropertyName", "container");

                                    // DestId is a required int with no relationship declared in
                                    // this model. It is stored as an ordinary number.
                                    b2.Property<int>("DestId")
                                        .HasColumnType("INTEGER")
                                        .HasAnnotation("Relational:JsonPropertyName", "dest-id");

                                    b2.Property<int>("SourceId")
                                        .HasColumnType("INTEGER");

                                    b2.Property<string>("Type")
                                        .IsRequired()
                                        .HasColumnType("TEXT")
                                        .HasAnnotation("Relational:JsonPropertyName", "type");

                                    b2.HasKey("Id");

                                    b2.HasIndex("SourceId");

                                    b2.ToTable("TargetInfo", (string)null);

                                    b2.HasAnnotation("Relational:JsonPropertyName", "target-infos");

                                    b2.WithOwner()
                                        .HasForeignKey("SourceId");
                                });

                            b1.Navigation("FilesStats");

                            b1.Navigation("TargetInfos");
                        });

                    // Volumes is an owned collection in its own Volume table, shaped like Network:
                    // a generated Id and an indexed MonitoringDataId foreign key. DriveLetter is
                    // the only required column.
                    b.OwnsMany("Common.Entities.Volume", "Volumes", b1 =>
                        {
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("INTEGER");

                            // Capacity, read and write counters and free space are nullable longs.
                            // Unknown values stay NULL rather than becoming 0.
                            b1.Property<long?>("Capacity")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "capacity-bytes");

                            b1.Property<long?>("DiskRead")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "disk-read-bytes");

                            b1.Property<long?>("DiskWrite")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "disk-write-bytes");

                            b1.Property<string>("DriveLetter")
                                .IsRequired()
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "drive-letter");

                            b1.Property<long?>("FreeSpace")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "free-space-bytes");

                            b1.Property<int>("MonitoringDataId")
                                .HasColumnType("INTEGER");

                            b1.HasKey("Id");

                            b1.HasIndex("MonitoringDataId");

                            b1.ToTable("Volume", (string)null);

                            b1.HasAnnotation("Relational:JsonPropertyName", "volumes");

                            b1.WithOwner()
                                .HasForeignKey("MonitoringDataId");
                        });

                    // These calls declare each owned navigation of MonitoringData so the model
                    // knows all five. Any navigation added to the entity later needs its own owned
                    // mapping and entry here.
                    b.Navigation("Machine");

                    b.Navigation("Network");

                    b.Navigation("Services");

                    b.Navigation("Sources");

                    b.Navigation("Volumes");
                });
#pragma warning restore 612, 618
        }
    }
}
