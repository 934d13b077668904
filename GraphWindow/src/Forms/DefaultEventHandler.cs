/*
 * Keeps one lazily created DefaultEventHandler, returned by GetDefaultEventHandler, along with a
 * static counter that ResetGraphCounter sets back to 1 and a settable reference to the Graph
 * plug-in. The constructor is public, so other instances can still be created.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;

using Zalrotor.LogicAnalyzer.PlugIn;
using CommLib.Enums;

using GraphWindow.Model;

using ConstIntegerArray = System.Array;

namespace GraphWindow.Forms
{
	/// <summary>
	/// Class to do all the Menu related actions in Graph Window.
	/// </summary>

	public class DefaultEventHandler
	{
		public static int			m_nCounter = 1;
		static DefaultEventHandler	m_objDefaultEventHandler = null;
		private Graph				m_objGWPlugIn = null;
		#region Property

		public Graph GWPlugInRef
		{
			set{ m_objGWPlugIn = value; }
			get{ return m_objGWPlugIn; }
		}

		#endregion Property

		public DefaultEventHandler()
		{
		}

		/// <summary>
		/// The counter is static, so a reset through any instance affects them all.
		/// </summary>
		public void ResetGraphCounter()
		{
			m_nCounter = 1;
		}
		
		public static DefaultEventHandler GetDefaultEventHandler()
		{
			if (null == m_objDefaultEventHandler)
			{
				m_objDefaultEventHandler = new DefaultEventHandler();
			}
			return m_objDefaultEventHandler;
		}
	}
	
}
