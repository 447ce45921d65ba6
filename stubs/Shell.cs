// Stand-in for the report shell's framework (ReflectionStudio.Core): only what GB03GB uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ReflectionStudio.Components.UserControls
{
    /// <summary>A document the shell opens: it calls SetUp with its parameters.</summary>
    public class DocumentBase : UserControl
    {
        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}

namespace ReflectionStudio.Core.Helpers
{
    /// <summary>Shows the wait cursor while it lives.</summary>
    public class LongOperation : IDisposable
    {
        public LongOperation(UIElement owner, string message)
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }
}

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string message, Exception ex)
        {
            Console.Error.WriteLine("ERROR " + ex.Message + Environment.NewLine + message);
        }
    }
}

namespace ReflectionStudio.Core.Database
{
    public class INTEXDataSet : DataSet
    {
    }
}

namespace Labs.Filtering
{
    public class FilteringDataGrid : DataGrid
    {
    }
}
