namespace DrabeTia.Client.Services.DocumentManagement
{
    /// <summary>
    /// What a document add-in is told of the job it opens a document for (author, department, job
    /// type, typist, the job's fields and the corrected speech-recognition text).
    /// </summary>
    public interface IJobInfo
    {
        int AuthorId { get; }
        string AuthorFirstName { get; }
        string AuthorLastName { get; }
        string AuthorTitle { get; }
        string AuthorMobile { get; }
        string AuthorSalutation { get; }
        string AuthorPhone { get; }
        string AuthorEmail { get; }
        int TypistId { get; }
        string TypistName { get; }
        int JobTypeId { get; }
        string JobTypeDescription { get; }
        int DepartmentId { get; }
        string DepartmentDescription { get; }
        string Macro { get; }
        int JobNumber { get; }
        int Priority { get; }
        string User1 { get; }
        string User2 { get; }
        string User3 { get; }
        string User4 { get; }
        string User5 { get; }
        string User1Desc { get; }
        string User2Desc { get; }
        string User3Desc { get; }
        string User4Desc { get; }
        string User5Desc { get; }
        string KeyField { get; }
        string Notes { get; }
        string RecognizedText { get; }
        string Data1 { get; }
    }
}
