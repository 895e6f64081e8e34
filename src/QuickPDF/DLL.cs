/*
 * Appends each registered instance ID to the class's shutdown list.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace QuickPDF
{
	internal partial class DLL
	{
		List<int> shutDownList;

		public void RegisterForShutdown(int instanceID)
		{
			// List.Add keeps duplicates, so registering twice stores the ID twice.
			shutDownList.Add(instanceID);

		}
	}
}
