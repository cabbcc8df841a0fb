/*
 * Declares three enums for workflow code: variable kinds, how users are selected, and reassignment
 * options. Only ReassignOptions is marked Serializable, so only its values are fit for
 * binary-serialized state.
 */
using RalviVik.BPW.Infrastructure.Extensions;
using RalviVik.Settings.FCProfiles;
using System;
using System.Activities;

namespace RalviVik.BPW.Infrastructure
{
    public enum VariableKind
    {
        UserVariable,
        SystemVariable,
        DocumentVariable,
        GlobalVariable,
        FormField,
        // Names the designer (016) uses.
        Activity,
        Local,
        TempUser,
        User
    }

    public enum UsersSelectionTypeEnum
    {
        UsersInGroup,
        UsersInSelection
    }

    [Serializable]
    public enum ReassignOptions
    {
        UserOutOfOfficeAndTaskExpire,
        NoReassign,
        ImmediatlyUserOutOfOffice
    }
}
