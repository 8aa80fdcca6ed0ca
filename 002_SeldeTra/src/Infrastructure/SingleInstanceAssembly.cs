/*
 * Detects whether another copy of the WPF application is already running by trying to create a
 * named system mutex. The constructor creates the mutex and records the result, and Start hands
 * back that same mutex. When the instance is not unique, CloseOtherInstance brings the
 * earliest-started process with the same executable name to the front and shuts this one down. The
 * caller must keep the mutex referenced for as long as the application runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace SeldeTra.Infrastructure
{
    public class SingleInstanceAssembly
    {
        private readonly string _mutexName;
        private readonly Mutex _mutex;
        private bool _createdNew;

        public bool IsUniqueInstance { get; private set; }

        public SingleInstanceAssembly(Application application, out Mutex mutex)
        {
            // The application's namespace is used as the mutex name, so every copy of the same
            // application asks for the same mutex.
            _mutexName = application.GetType().Namespace;
            // With initiallyOwned set to true, this thread gets ownership only when the mutex is
            // newly created, and _createdNew reports which case happened.
            _mutex = mutex = new Mutex(true, _mutexName, out _createdNew);
            IsUniqueInstance = _createdNew;
        }

        public Mutex Start()
        {
            // Hands back the handle that the constructor opened; IsUniqueInstance keeps its result.
            IsUniqueInstance = _createdNew;
            return _mutex;
        }

        public void CloseOtherInstance()
        {
            string myName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);

            // Processes are matched by name against the executing assembly's file name and sorted
            // by start time, so index 0 is the copy that started first.
            var otherInstances = Process.GetProcesses()
                .Where(q => Path.GetFileNameWithoutExtension(q.ProcessName) == myName)
                .OrderBy(q => q.StartTime)
                .ToList();
            int oldest = (int)otherInstances[0].MainWindowHandle;
            NativeMethods.ShowWindow(oldest, NativeMethods.SwRestore);
            NativeMethods.SetForegroundWindow(oldest);

            // After the beep, the current application shuts down with exit code 0.
            Console.Beep();
            Application.Current.Shutdown(0);
        }
    }
}
