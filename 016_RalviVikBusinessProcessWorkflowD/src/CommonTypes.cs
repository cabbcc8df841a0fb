/*
 * Declares the designer's shared condition and drag-drop delegate types and the Operators enum.
 */
using System.Windows;
using System.Windows.Controls;
 
namespace RalviVik.BusinessProcessWorkflow.Designer
{
    #region Sub-Control event handler

    /// <summary>
    /// AddConditionHandler carries no data, while RemConditionHandler carries an int index.
    /// </summary>
    public delegate void AddConditionHandler();
    public delegate void RemConditionHandler(int index);

    #endregion
    #region Delegate object definitions

    public delegate Point GetDragDropPosition(IInputElement theElement);

    #endregion
    #region Global enumerations

    /// <summary>
    /// AND and OR take the values 0 and 1.
    /// </summary>
    public enum Operators
    {
        AND,  // AND operator
        OR    // OR operator
    }
    
    #endregion
}
