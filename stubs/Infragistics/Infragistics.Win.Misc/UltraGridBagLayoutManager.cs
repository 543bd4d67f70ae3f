// Part of the stand-in for the Infragistics WinForms controls: the grid-bag layout manager.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Layout manager of a container. Controls are arranged by their grid-bag constraints; a
    /// container whose controls have none keeps their own docking and anchoring.
    /// </summary>
    public class UltraGridBagLayoutManager : Component, ISupportInitialize
    {
        /// <summary>
        /// Creates the manager and adds it to container.
        /// </summary>
        public UltraGridBagLayoutManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// The container whose controls are arranged.
        /// </summary>
        public Control ContainerControl { get; set; }

        /// <summary>
        /// Whether the arranged controls grow to fill the container's height.
        /// </summary>
        public bool ExpandToFitHeight { get; set; }

        /// <summary>
        /// Whether the arranged controls grow to fill the container's width.
        /// </summary>
        public bool ExpandToFitWidth { get; set; }

        /// <summary>
        /// Starts the designer's initialisation.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Ends the designer's initialisation.
        /// </summary>
        public void EndInit()
        {
        }
    }
}
