/*
 * Serves each IService call by running one SQL query against SQLite through the private Query
 * helper, which opens a new connection for each call and maps rows to models by matching column
 * names. Lookups scoped to a class append the shared ForClass filter, so every caller must supply
 * its three parameters. The static constructor registers a handler that turns comma-separated
 * Q_List text into a list of integers. GetOBE_CO_Mapping reuses COsForListingByClassNSub instead
 * of querying on its own.
 */
using System.Data;
using Dapper;
using Microsoft.Data.Sqlite;

namespace MCampusWCFService
{
    /// <summary>
    /// Answers IService from an SQLite database through Dapper.
    /// </summary>
    public class Service1(string connectionString) : IService
    {
        /// <summary>
        /// The leading space lets this filter be appended directly after a table or join clause.
        /// </summary>
        private const string ForClass = " WHERE AcademicYearId = @acYr AND SemesterMasterId = @semId AND CourseMasterId = @crsId";

        static Service1()
        {
            SqlMapper.AddTypeHandler(new QuestionListHandler());
        }

        public async Task<CommandResult> GetCustomers()
        {
            try
            {
                var customers = await Query<long>("SELECT Id FROM Customer");
                // Id holds the row count, not an identifier, so two customers give 2.
                return new CommandResult { Id = customers.Count(), ErrorCodes = new string[0], IsSuccess = true };
            }
            catch (SqliteException e)
            {
                // IsSuccess and Id keep their defaults here, so a failure returns false with a
                // null Id and the database message as the only error code.
                return new CommandResult { ErrorCodes = new[] { e.Message } };
            }
        }

        public Task<IEnumerable<AcademicYearModel>> GetAllAcademicYears() => Query<AcademicYearModel>("SELECT * FROM AcademicYear");

        public Task<IEnumerable<CourseModel>> GetAllCourseMaster() => Query<CourseModel>("SELECT * FROM CourseMaster");

        public Task<IEnumerable<SelectListItem>> GetAllSemesters() =>
            Query<SelectListItem>("SELECT Name AS Text, CAST(Id AS TEXT) AS Value FROM SemesterMaster");

        public Task<IEnumerable<DetailedDistributionCourseModel>> GetAllSubjectsForBatch(int acYr, int semId, int crsId) =>
            Query<DetailedDistributionCourseModel>("SELECT d.*, Code AS SubjectCode, Name AS SubjectName FROM DistributionCourse d"
                + " JOIN SubjectMaster ON Id = SubjectMasterId" + ForClass, new { acYr, semId, crsId });

        public async Task<List<List<SelectListItem>>> GetOBE_CO_Mapping(int acYr, int semId, int crsId, int subId)
        {
            var cos = await COsForListingByClassNSub(acYr, semId, crsId, subId);
            return new List<List<SelectListItem>>
            {
                cos.Select(co => new SelectListItem { Text = co.Name, Value = co.Id.ToString() }).ToList(),
                cos.SelectMany(co => (co.Q_List ?? new List<int>()).Select(q => new SelectListItem { Text = q.ToString(), Value = co.Id.ToString() }))
                    .OrderBy(item => int.Parse(item.Text)).ToList()
            };
        }

        public async Task<List<OBECOModel>> COsForListingByClassNSub(int acYr, int semId, int crsId, int subId)
        {
            var cos = (await Query<OBECOModel>("SELECT * FROM OBECO" + ForClass + " AND SubjectMasterId = @subId ORDER BY Id",
                new { acYr, semId, crsId, subId })).ToList();
            // Every row gets the same value, the number of rows matched.
            cos.ForEach(co => co.FilteredCount = cos.Count);
            return cos;
        }

        private async Task<IEnumerable<T>> Query<T>(string sql, object param = null)
        {
            using var connection = new SqliteConnection(connectionString);
            return await connection.QueryAsync<T>(sql, param);
        }

        /// <summary>
        /// Reads Q_List text such as "4,1".
        /// </summary>
        private class QuestionListHandler : SqlMapper.TypeHandler<List<int>>
        {
            public override List<int> Parse(object value) => ((string)value).Split(',').Select(int.Parse).ToList();

            public override void SetValue(IDbDataParameter parameter, List<int> value) => parameter.Value = string.Join(",", value);
        }
    }
}
