/*
 * Checks Service1 against a throwaway SQLite file built from the project's schema.sql plus
 * inserted rows, so the filtering, ordering and mapping of each query run on known data. xUnit
 * creates the shared service field again for each test. The failure path uses a second database
 * whose Customer table has been dropped.
 */
using Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace MCampusWCFService
{
    public class ServiceTests
    {
        /// <summary>
        /// OBECO rows are inserted out of Id order so that ORDER BY is exercised. The third row
        /// differs in one filter column and must be excluded.
        /// </summary>
        private readonly IService service = new Service1(Database(@"INSERT INTO Customer VALUES (1,'A'),(2,'B');
INSERT INTO AcademicYear VALUES (1,'2025-26',1,0,'','');
INSERT INTO CourseMaster VALUES (1,'BSc');
INSERT INTO SemesterMaster VALUES (3,'Sem 3');
INSERT INTO SubjectMaster VALUES (1,'PH1','Physics'),(2,'C','C');
INSERT INTO DistributionCourse VALUES (1,3,1,1),(1,3,2,2);
INSERT INTO OBECO VALUES (2,1,3,1,1,1,'CO2','',1,'','4,1',2.5),(1,1,3,1,1,1,'CO1','',1,'',NULL,1),(3,1,3,1,2,1,'','',1,'','2',1);"));

        private static string Database(string rows)
        {
            // A temp file, unlike a plain in-memory database, keeps the data alive across the
            // separate connections that each Service1 query opens.
            var connectionString = "Data Source=" + Path.GetTempFileName();
            using var connection = new SqliteConnection(connectionString);
            // The path climbs from the test output directory back to the src folder, and the
            // schema and rows run as one batch.
            connection.Execute(File.ReadAllText(AppContext.BaseDirectory + "../../../../src/schema.sql") + rows);
            return connectionString;
        }

        [Fact]
        public async Task GetCustomersCountsThemOrReportsTheError()
        {
            var result = await service.GetCustomers();
            Assert.Equal((true, 2L, 0), (result.IsSuccess, result.Id, result.ErrorCodes.Count()));
            result = await new Service1(Database("DROP TABLE Customer;")).GetCustomers();
            // Id is null on failure because only the success path sets it.
            Assert.Equal((false, null), (result.IsSuccess, result.Id));
            Assert.Contains("no such table", Assert.Single(result.ErrorCodes));
        }

        [Fact]
        public async Task ListsTheMasters()
        {
            var year = Assert.Single(await service.GetAllAcademicYears());
            Assert.Equal(("2025-26", true, false), (year.Name, year.IsActive, year.IsCurrent));
            Assert.Equal("BSc", Assert.Single(await service.GetAllCourseMaster()).Name);
            var semester = Assert.Single(await service.GetAllSemesters());
            Assert.Equal(("Sem 3", "3"), (semester.Text, semester.Value));
        }

        [Fact]
        public async Task GetAllSubjectsForBatchListsOnlyThatClass()
        {
            var subject = Assert.Single(await service.GetAllSubjectsForBatch(1, 3, 1));
            Assert.Equal((1, 1, "PH1", "Physics"), (subject.CourseMasterId, subject.SubjectMasterId, subject.SubjectCode, subject.SubjectName));
        }

        [Fact]
        public async Task COsForListingByClassNSubListsThemInIdOrder()
        {
            var cos = await service.COsForListingByClassNSub(1, 3, 1, 1);
            // Ids come back as 1 then 2 even though they were inserted as 2 then 1.
            Assert.Equal(new long[] { 1, 2 }, cos.Select(co => co.Id));
            Assert.All(cos, co => Assert.Equal(2, co.FilteredCount));
            // The CO1 row stores NULL, which maps to a null list rather than an empty one.
            Assert.Null(cos[0].Q_List);
            Assert.Equal(new[] { 4, 1 }, cos[1].Q_List);
            Assert.Equal(2.5m, cos[1].Weightage);
        }

        [Fact]
        public async Task GetOBE_CO_MappingListsCOsThenQuestions()
        {
            var mapping = await service.GetOBE_CO_Mapping(1, 3, 1, 1);
            Assert.Equal(new[] { "CO1:1", "CO2:2" }, mapping[0].Select(item => item.Text + ":" + item.Value));
            Assert.Equal(new[] { "1:2", "4:2" }, mapping[1].Select(item => item.Text + ":" + item.Value));
        }
    }
}
