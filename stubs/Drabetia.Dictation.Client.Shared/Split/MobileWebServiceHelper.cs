// Stand-in for MobileWebServiceHelper of the dictation client's shared library (namespace DrabeTia.Client.Shared),
// which is not in the repository: the client of the dictation server's mobile web service
// (mobilewebservice/wsiMobile.asmx), which splits a job's audio into child jobs. The service is answered here
// by the dictation server stand-in's job store (the folder its setting names, see JobStore in Client2); the
// addresses given only name the service. Its availability test is a licence answer, and the stand-in holds no
// licence: it refuses.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Client.Client2;

namespace DrabeTia.Client.Shared
{
    public class MobileWebServiceHelper
    {
        private const int HeaderLength = 10748;
        private const int SegmentTableEnd = 10052;

        private readonly JobStore store;

        public MobileWebServiceHelper(string serviceUrl, string configuredServiceUrl)
        {
            this.store = JobStore.Open();
        }

        /// <summary>The service's test of its licence, database and upload folder: without a licence it refuses.</summary>
        public string TestAvailability()
        {
            return "No valid licence for the mobile web service.";
        }

        /// <summary>
        /// Splits the job's audio from the split position (seconds; 0 the whole job) into child jobs, either a
        /// number of equal children (child length 0) or children of the child length, each after the first
        /// starting the overlap (seconds) earlier. The children take the job's properties, their part of the audio
        /// and the child state (in the user's queue for the personal state, else shared); the job itself is
        /// completed now (option 0) or takes the parent state. Returns the child job numbers joined by commas.
        /// </summary>
        public string SplitDrabeTiaJob(string facility, int userId, int requestingUserId, int jobNumber, int splitPositionSecs,
            int overlap, int numberOfChildren, int childLength, int completeParentOption, int parentStatus, int childStatus,
            string reference)
        {
            return store.Change(data =>
            {
                var server = data.Tables["SERVER"].Rows.Cast<DataRow>().FirstOrDefault();
                if (server == null || !String.Equals((string)server["FACILITY"], facility, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException("Unknown facility " + facility + ".");
                var user = data.Tables["TRANS"].Select("T_ID = " + userId).FirstOrDefault();
                if (user == null || !(bool)user["T_SPLIT"])
                    throw new UnauthorizedAccessException("User " + userId + " may not split jobs.");
                var parent = JobStore.FindJob(data, jobNumber);
                if (parent == null)
                    throw new ArgumentException("No job " + jobNumber + ".");

                byte[] audio = File.ReadAllBytes(store.JobFile(jobNumber, ".vox"));
                int length = (int)parent["J_LENGTH"];
                int dataLength = audio.Length - HeaderLength;
                if (length <= 0 || dataLength <= 0 || splitPositionSecs < 0 || splitPositionSecs >= length)
                    throw new ArgumentException("Job " + jobNumber + " has no audio after " + splitPositionSecs + " s.");
                double bytesPerSecond = (double)dataLength / length;

                var parts = new List<Tuple<int, int>>();
                int rest = length - splitPositionSecs;
                int count = childLength > 0 ? (rest + childLength - 1) / childLength : numberOfChildren;
                if (count < 1 || count > rest)
                    throw new ArgumentException("Job " + jobNumber + " can't be split into " + count + " children.");
                int each = childLength > 0 ? childLength : rest / count;
                for (int i = 0; i < count; i++)
                {
                    int start = splitPositionSecs + i * each;
                    int end = i == count - 1 ? length : start + each;
                    parts.Add(Tuple.Create(Math.Max(splitPositionSecs, start - (i > 0 ? overlap : 0)), end));
                }

                var jobs = data.Tables["JOBS"];
                int next = jobs.Rows.Cast<DataRow>().Max(r => (int)r["J_JNUMBER"]) + 1;
                var children = new List<int>();
                foreach (var part in parts)
                {
                    int child = next++;
                    var row = jobs.NewRow();
                    row.ItemArray = parent.ItemArray;
                    row["J_JNUMBER"] = child;
                    row["J_LENGTH"] = part.Item2 - part.Item1;
                    row["J_STATUS"] = childStatus;
                    row["J_TRANS"] = childStatus == JobStates.MyJobs ? (object)userId : DBNull.Value;
                    row["J_SPLIT"] = jobNumber.ToString();
                    row["J_CURPOS"] = 0;
                    row["J_TRANTIME"] = 0;
                    row["J_REDATE"] = DateTime.Now;
                    row["J_STDATE"] = DBNull.Value;
                    row["J_CODATE"] = DBNull.Value;
                    jobs.Rows.Add(row);

                    int from = (int)(part.Item1 * bytesPerSecond);
                    int to = part.Item2 == length ? dataLength : (int)(part.Item2 * bytesPerSecond);
                    File.WriteAllBytes(store.JobFile(child, ".vox"), ChildAudio(audio, from, to - from));
                    children.Add(child);
                }

                string list = String.Join(",", children);
                parent["J_SPLIT"] = list;
                if (completeParentOption == 0)
                {
                    parent["J_STATUS"] = JobStates.Completed;
                    parent["J_CODATE"] = DateTime.Now;
                }
                else
                {
                    parent["J_STATUS"] = parentStatus;
                    parent["J_TRANS"] = parentStatus == JobStates.MyJobs ? (object)userId : DBNull.Value;
                }
                return list;
            });
        }

        /// <summary>The parent's header (keeping its zip key and password) made one segment of the part's data, then the data.</summary>
        private static byte[] ChildAudio(byte[] parent, int from, int count)
        {
            var child = new byte[HeaderLength + count];
            Array.Copy(parent, child, HeaderLength);
            Array.Clear(child, 0, SegmentTableEnd);
            BitConverter.GetBytes(count).CopyTo(child, 0);
            BitConverter.GetBytes(0).CopyTo(child, 4);
            BitConverter.GetBytes(1).CopyTo(child, 8);
            BitConverter.GetBytes(HeaderLength).CopyTo(child, 12);
            Array.Copy(parent, HeaderLength + from, child, HeaderLength, count);
            return child;
        }
    }
}
