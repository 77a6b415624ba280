// Stand-in for the plug-in contract of the program that loads draw methods, which is not available here.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface {
    public interface IDrawMethod {
        (string[] methodName, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
