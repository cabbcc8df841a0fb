/*
 * Holds the instance, activity, action and bookmark details that WSPersistParticipantExt stores
 * with a persisted instance as its binary-promoted Resurrector value.
 */
using System;

namespace RalviVik.BPW.Infrastructure.Extensions
{
    public class ResurrectInstanceExtension
    {
        public Guid InstanceId { get; set; }
        public Guid ActivityId { get; set; }
        public Guid ActionId { get; set; }
        public BookmarkNames Bookmark { get; set; }
        public ResumeBookmarkData BookmarkData { get; set; }
    }
}
