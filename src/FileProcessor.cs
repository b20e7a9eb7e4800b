/*
 * Hands file-change events from any thread to one background worker, which forwards them in
 * arrival order to the main form. QueueInput adds an event to the locked queue, then starts the
 * worker or sets the AutoResetEvent. Work drains the queue one action at a time and waits on that
 * event only when it finds the queue empty. The queue and the event are the only state that
 * callers and the worker share.
 */
using System.Collections.Generic;
using System.Threading;

namespace WinTailMulti;

public class FileProcessor
{
    private MainFormTail m_mainForm;
    private Queue<FileAction> workQueue;
    private Thread workerThread;
    private EventWaitHandle waitHandle;

    public FileProcessor(MainFormTail mainForm)
    {
        workQueue = new Queue<FileAction>();
        // Starting signaled means the worker's first WaitOne on an empty queue returns at once and
        // it simply checks the queue again.
        waitHandle = new AutoResetEvent(true);
        m_mainForm = mainForm;
    }

    public void QueueInput(FileAction action)
    {
        lock (workQueue)
        {
            workQueue.Enqueue(action);
        }
        // The worker thread is created lazily by the first event and is never stopped. It is a
        // background thread, so it ends with the process. The null check is not locked.
        if (workerThread == null)
        {
            workerThread = new Thread(new ThreadStart(Work));
            workerThread.IsBackground = true;
            workerThread.Start();
            return;
        }
        waitHandle.Set();
    }

    private void Work()
    {
        while (true)
        {
            FileAction action = RetrieveAction();
            if (action != FileAction.NoAction)
            {
                ProcessFile(action);
            }
            else
            {
                // An AutoResetEvent keeps one Set until it is consumed, so an event queued between
                // the empty check and this wait still wakes the worker.
                waitHandle.WaitOne();
            }
        }
    }

    private FileAction RetrieveAction()
    {
        lock (workQueue)
        {
            if (workQueue.Count > 0)
            {
                return workQueue.Dequeue();
            }
        }
        // NoAction also marks an empty queue, so a queued NoAction makes the worker wait as if the
        // queue were empty.
        return FileAction.NoAction;
    }

    private void ProcessFile(FileAction action)
    {
        if (action == FileAction.FileChanged)
        {
            m_mainForm.UpdateRead();
            return;
        }
        if (action == FileAction.FileDeleted)
        {
            m_mainForm.UpdateRemoved();
        }
    }

    public enum FileAction
    {
        FileDeleted = 0,
        FileChanged = 1,
        NoAction = 2,
    }
}
