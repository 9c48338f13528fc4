using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MCampusWCFService
{
    /// <summary>
    /// Every member is Task-based, so WCF serves it asynchronously, while clients can still call it
    /// through the ordinary synchronous contract.
    /// </summary>
    [ServiceContract]
    public interface IService
    {

        /// <summary>
        /// Reports the outcome as a CommandResult, not as customer data, so callers read IsSuccess
        /// and ErrorCodes and not a record list.
        /// </summary>
        [OperationContract]
        Task<CommandResult> GetCustomers();

        [OperationContract]
        Task<IEnumerable<AcademicYearModel>> GetAllAcademicYears();
        [OperationContract]
        Task<IEnumerable<CourseModel>> GetAllCourseMaster();
        [OperationContract]
        Task<IEnumerable<SelectListItem>> GetAllSemesters();

        [OperationContract]
        Task<IEnumerable<DetailedDistributionCourseModel>> GetAllSubjectsForBatch(int acYr, int semId, int crsId);
        /// <summary>
        /// Answers as a list of lists so that each inner list can hold its own group of text and
        /// value pairs; a client has to know how the outer index is laid out: [0] each CO (Text its
        /// Name, Value its Id), [1] each question assigned to them, in order (Text its number, Value its CO's Id).
        /// </summary>
        [OperationContract]
        Task<List<List<SelectListItem>>> GetOBE_CO_Mapping(int acYr, int semId, int crsId, int subId);
        /// <summary>
        /// Returns a list of course-outcome entries for one class (academic year, semester and
        /// course) and one subject, each carrying its question numbers and weightage.
        /// </summary>
        [OperationContract]
        Task<List<OBECOModel>> COsForListingByClassNSub(int acYr, int semId, int crsId, int subId);
    }




    /// <summary>
    /// Id is nullable, so a failed command can come back with no identifier, and ErrorCodes then
    /// explains why.
    /// </summary>
    [DataContract]
    public class CommandResult
    {
        [DataMember]
        public long? Id { get; set; }

        [DataMember]
        public IEnumerable<string> ErrorCodes { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }




    }

    [DataContract]
    public class AcademicYearModel
    {
        /// <summary>
        /// Academic Year - Identifier
        /// </summary>
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// Academic Year Label
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Acdemic Year - Active or Inactive
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Current Academic Year - Marker
        /// </summary>
        [DataMember]
        public bool IsCurrent { get; set; }


        /// <summary>
        /// Academic year Start as string
        /// </summary>
        [DataMember]

        public string YearStart { get; set; }

        /// <summary>
        /// Academic Year End as string
        /// </summary>
        [DataMember]
        public string YearEnd { get; set; }
    }

    [DataContract]
    public class CourseModel
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// A serializable key and label pair, defined here so that dropdown data can travel in a WCF
    /// data contract.
    /// </summary>
    [DataContract]
    public class SelectListItem
    {
        [DataMember]
        public bool Selected { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string Value { get; set; }
    }



    [DataContract]

    public class DetailedDistributionCourseModel
    {
        [DataMember]
        public int AcademicYearId { set; get; }
        [DataMember]
        public int SemesterMasterId { set; get; }
        [DataMember]
        public int CourseMasterId { set; get; }
        [DataMember]
        public int SubjectMasterId { set; get; }
        [DataMember]
        public string SubjectCode { set; get; }

        [DataMember]
        public string SubjectName { set; get; }
    }

    [DataContract]

    public class OBECOModel
    {
        [DataMember]
        public long Id { set; get; }
        [DataMember]
        public int Type { set; get; }
        [DataMember]
        public string Name { set; get; }
        [DataMember]
        public string Description { set; get; }
        [DataMember]
        public int ProgramType { set; get; }
        [DataMember]
        public int FilteredCount { set; get; }
        [DataMember]
        public string CL { set; get; }
        /// <summary>
        /// Holds question numbers as integers; it may arrive null when nothing was assigned.
        /// </summary>
        [DataMember]
        public List<int> Q_List { set; get; }
        [DataMember]
        public decimal Weightage { set; get; }
    }
}
