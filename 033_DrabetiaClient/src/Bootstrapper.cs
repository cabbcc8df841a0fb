/*
 * Declares an empty class whose only member is a parameterless constructor that does nothing.
 */
using System.ComponentModel.Composition;
using DrabeTia.Windows.Forms;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Modularity;
using System.Windows;

namespace DrabeTia.Client
{
    class Bootstrapper
    {

        public Bootstrapper()
        {
        }
    }
}
