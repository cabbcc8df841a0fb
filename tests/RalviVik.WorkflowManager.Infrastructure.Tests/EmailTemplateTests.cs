using System.Linq;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;
using RalviVik.BPW.Infrastructure.DW_entities.Enums;
using Xunit;

namespace RalviVik.WorkflowManager.Infrastructure.Tests
{
	public class EmailTemplateTests
	{
		/// <summary>
		/// Holds every placeholder kind, DW_TITLE twice (once as a link caption), a link with an
		/// empty caption, and [OTHER], which is not a placeholder and stays as text.
		/// </summary>
		private const string Template = "Dear [GV_NAME],\nplease check [DW_TITLE]: [WF_TASK_LINK Linkname:[DW_TITLE]] or [WF_DOCUMENT_LINK Linkname:] [OTHER]";

		[Fact]
		public void TemplateIsParsedIntoPlaceholdersAndFilledInTheirOrder()
		{
			var body = new EmailBody(Template);

			// A link holder is named by its caption, and an empty caption becomes "none".
			Assert.Equal(new[] { "GV_NAME", "DW_TITLE", "DW_TITLE", "none" }, body.ListHolders.Select(h => h.Name).ToArray());
			Assert.Equal(new[] { PlaceHolderTypeEnum.WorkflowGlobalVariable, PlaceHolderTypeEnum.DocumentProperty, PlaceHolderTypeEnum.TaskLink, PlaceHolderTypeEnum.DocumentLink },
				body.ListHolders.Select(h => h.Type).ToArray());
			// Each placeholder becomes a format slot in order of appearance, and its brackets stay
			// around the slot.
			Assert.Equal("Dear [{0}],\nplease check [{1}]: [{2}] or [{3}] [OTHER]", body.Text);
			// The template comes back, a link without caption in its "none" form.
			Assert.Equal(Template.Replace("Linkname:]", "Linkname:none]"), body.ToString());

			// Values fill the slots in list order, the brackets around them go, and "\n" becomes
			// "<br>".
			Assert.Equal("Dear Anna,<br>please check Invoice 7: <a>task</a> or <a>doc</a> [OTHER]",
				body.ReplaceValues(new[] { "Anna", "Invoice 7", "<a>task</a>", "<a>doc</a>" }));
		}

		[Fact]
		public void TemplateWithCurlyBracesComesBack()
		{
			// Braces already in the template must not be taken for format slots.
			const string styled = "<style>p {color: red}</style>Dear [GV_NAME]";

			Assert.Equal(styled, new EmailBody(styled).ToString());
		}

		[Fact]
		public void SettingsCompareByTemplatesAndRecipients()
		{
			var first = new SendEmailSettings { Subject = new EmailBody("Task [WF_TASK_NAME]"), Body = new EmailBody(Template) };
			first.Recipients.Add(new ToEmailItem { Name = "WF_ASSIGNED_TO", Type = typeof(DWVariable) });
			var same = new SendEmailSettings { Subject = new EmailBody("Task [WF_TASK_NAME]"), Body = new EmailBody(Template) };
			same.Recipients.Add(new ToEmailItem { Name = "WF_ASSIGNED_TO", Type = typeof(DWVariable) });

			Assert.Equal(0, first.CompareTo(same));
			same.Recipients[0].Type = typeof(string);
			// A recipient whose Type differs is enough to make the settings unequal.
			Assert.Equal(-1, first.CompareTo(same));
			var otherBody = new SendEmailSettings { Subject = new EmailBody("Task [WF_TASK_NAME]"), Body = new EmailBody("Dear [GV_OTHER]") };
			otherBody.Recipients.Add(new ToEmailItem { Name = "WF_ASSIGNED_TO", Type = typeof(DWVariable) });
			Assert.Equal(-1, first.CompareTo(otherBody));
		}
	}
}
