/*
 * Job data holder that implements IJobInfo. Every value lives in a public field that callers
 * assign directly, and every property only reads its field back. String fields start as empty
 * strings instead of null, priority starts at 1, and the other numeric fields start at 0.
 */
namespace DrabeTia.Client.Models
{
	public class JobInfo : Services.DocumentManagement.IJobInfo
	{
		/// <summary>
		/// Callers assign values through these public fields, since the properties have no setters.
		/// </summary>
		public int authorId;

		public string authorEmail = string.Empty;

		public string authorFirstName = string.Empty;

		public string authorLastName = string.Empty;

		public string authorPhone = string.Empty;

		public string authorSalutation = string.Empty;

		public string authorTitle = string.Empty;

		public string authorMobile = string.Empty;

		/// <summary>
		/// Data1 reads this field.
		/// </summary>
		public string data1 = string.Empty;

		public int departmentId;

		public string departmentDescription = string.Empty;

		public string jobTypeDescription = string.Empty;

		public int jobNumber;

		public int jobTypeId;

		public string keyField = string.Empty;

		public string macro = string.Empty;

		public string notes = string.Empty;

		/// <summary>
		/// This is the only field with a non-zero numeric default.
		/// </summary>
		public int priority = 1;

		/// <summary>
		/// RecognizedText reads this all-lower-case field.
		/// </summary>
		public string recognizedtext = string.Empty;

		public int typistId;

		public string typistName = string.Empty;

		/// <summary>
		/// The five user fields each pair with the matching Desc field that follows, from user1
		/// with user1Desc through user5 with user5Desc.
		/// </summary>
		public string user1 = string.Empty;

		public string user1Desc = string.Empty;

		public string user2 = string.Empty;

		public string user2Desc = string.Empty;

		public string user3 = string.Empty;

		public string user3Desc = string.Empty;

		public string user4 = string.Empty;

		public string user4Desc = string.Empty;

		public string user5 = string.Empty;

		public string user5Desc = string.Empty;

		public int AuthorId
		{
			get { return authorId; }
		}

		public string AuthorFirstName
		{
			get { return authorFirstName; }
		}

		public string AuthorLastName
		{
			get { return authorLastName; }
		}

		public string AuthorTitle
		{
			get { return authorTitle; }
		}

		public string AuthorMobile
		{
			get { return authorMobile; }
		}

		public string AuthorSalutation
		{
			get { return authorSalutation; }
		}

		public string AuthorPhone
		{
			get { return authorPhone; }
		}

		public string AuthorEmail
		{
			get { return authorEmail; }
		}

		public int TypistId
		{
			get { return typistId; }
		}

		public string TypistName
		{
			get { return typistName; }
		}

		public int JobTypeId
		{
			get { return jobTypeId; }
		}

		public string JobTypeDescription
		{
			get { return jobTypeDescription; }
		}
		public int DepartmentId
		{
			get { return departmentId; }
		}

		public string DepartmentDescription
		{
			get { return departmentDescription; }
		}

		public string Macro
		{
			get { return macro; }
		}

		public int JobNumber
		{
			get { return jobNumber; }
		}

		public int Priority
		{
			get { return priority; }
		}

		public string User1
		{
			get { return user1; }
		}

		public string User2
		{
			get { return user2; }
		}

		public string User3
		{
			get { return user3; }
		}

		public string User4
		{
			get { return user4; }
		}

		public string User5
		{
			get { return user5; }
		}

		public string User1Desc
		{
			get { return user1Desc; }
		}

		public string User2Desc
		{
			get { return user2Desc; }
		}

		public string User3Desc
		{
			get { return user3Desc; }
		}

		public string User4Desc
		{
			get { return user4Desc; }
		}

		public string User5Desc
		{
			get { return user5Desc; }
		}

		public string KeyField
		{
			get { return keyField; }
		}

		public string Notes
		{
			get { return notes; }
		}

		/// <summary>
		/// The value comes from the field recognizedtext, whose casing differs from the other
		/// camel-case fields.
		/// </summary>
		public string RecognizedText
		{
			get { return recognizedtext; }
		}

		/// <summary>
		/// Returns an empty string unless a caller has assigned data1.
		/// </summary>
		public string Data1
		{
			get { return data1; }
		}
	}
}
