/*
 * Answers membership questions over a sequence of GroupData records that pair typists with groups.
 * Each query filters that sequence by typist id. The Add methods wrap the current sequence with
 * Concat instead of copying it, so every query re-enumerates the whole chain of sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DrabeTia.Client.Modules.AllocateToTypist.Models;

namespace DrabeTia.Client.HelperMethods
{
	public class GroupHelper
	{
		private IEnumerable<GroupData> groups;

		public GroupHelper(IEnumerable<GroupData> groups)
		{
			this.groups = groups;
		}

		public GroupHelper(IEnumerable<DataRow> groups)
		{
			// The projection is lazy, so the rows are read and new GroupData objects are built
			// each time the sequence is enumerated.
			this.groups = groups.Select(row => new GroupData(row));
		}

		public GroupHelper()
		{
			this.groups = new List<GroupData>();
		}

		public IEnumerable<GroupData> GetTypistGroups(int typistId)
		{
			return groups.Where(data => data.TypistId.Equals(typistId));
		}

		/// <summary>
		/// The same group listed twice for one typist makes Dictionary.Add throw an
		/// ArgumentException.
		/// </summary>
		public IDictionary<int, bool> GetTypistGroupsAsDictionary(int typistId)
		{
			Dictionary<int, bool> returnGroups = new Dictionary<int, bool>();
			foreach (GroupData groupData in groups)
			{
				if (groupData.TypistId == typistId)
				{
					returnGroups.Add(groupData.GroupId, true);
				}
			}

			return returnGroups;
		}

		public bool AreInSameGroup(int typistA, int typistB)
		{
			IEnumerable<GroupData> typistAGroups = GetTypistGroups(typistA);
			IEnumerable<GroupData> typistBGroups = GetTypistGroups(typistB);

			if(typistAGroups == null || typistBGroups == null)
			{
				return false;
			}

			// This returns true when any group id is shared. For example, typist A in groups 1 and
			// 2 and typist B in groups 2 and 3 gives true.
			bool result = typistAGroups.Any(data => typistBGroups.Any(groupData => groupData.GroupId.Equals(data.GroupId)));

			return result;
		}

		public bool IsInGroup(int typistId, int groupId)
		{
			return GetTypistGroups(typistId).Any(group => group.GroupId == groupId);
		}

		public override string ToString()
		{
			string output = "";
			foreach(GroupData data in groups)
			{
				output += String.Format("{0}, {1} \n", data.GroupId, data.TypistId);
			}
			return output;
		}

		/// <summary>
		/// Returns a comma-separated list, so groups 4 and 7 give "4,7". A typist with no groups
		/// gives "-1".
		/// </summary>
		public string ListGroups(int currentUserId)
		{
			string output = "";
			IEnumerable<GroupData> data = GetTypistGroups(currentUserId);
			foreach(GroupData groupData in data)
			{
				output += groupData.GroupId + ",";
			}

			if(output.Length == 0)
			{
				output = "-1";
			}
			else
			{
				output = output.TrimEnd(',');
			}

			return output;
		}

		/// <summary>
		/// Like ListGroups, but returns the ids as a list; a typist with no groups gets a list
		/// holding only -1.
		/// </summary>
		public List<int> ListGroupsAsList(int currentUserId)
		{
			List<int> output = new List<int>();
			IEnumerable<GroupData> data = GetTypistGroups(currentUserId);
			foreach(GroupData groupData in data)
			{
				output.Add(groupData.GroupId);
			}

			if (output.Count == 0)
			{
				output.Add(-1);
			}

			return output;
		}

		public IEnumerable<GroupData> GetGroups()
		{
			return groups;
		}

		/// <summary>
		/// Concat defers reading, so later changes to the passed sequence show up in later queries.
		/// </summary>
		public void AddGroups(IEnumerable<GroupData> groupData)
		{
			this.groups = groups.Concat(groupData);
		}

		public void AddGroup(GroupData groupData)
		{
			this.groups = groups.Concat(new GroupData[] { groupData });
		}

		public void AddGroups(IEnumerable<DataRow> groupData)
		{
			this.groups = this.groups.Concat(groupData.Select(row => new GroupData(row)));
		}
	}
}
