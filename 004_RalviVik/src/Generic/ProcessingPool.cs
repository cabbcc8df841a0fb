/*
 * Runs queued data items through per-item delegates on ThreadPool threads, with at most
 * MaxSimultaneousProcessing items in flight. Enqueue stores an entry in the pool container and
 * queues DataWorker callbacks. Each worker takes an entry, runs its processing unit, then its
 * callback, then the DataProcessed event, and keeps draining until none are pending. The
 * container, the pending and working counters and the state are changed only under
 * processingControlLock. The state moves from Idle to Pending on enqueue, to Processing when the
 * first worker starts, and back to Idle when the last worker leaves; IdleWaitHandle is signaled
 * only in Idle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Diagnostics;

namespace RalviVik.Generic
{
    /// <summary>
    /// ProcessingPool is a specialized data structure which accepts pieces of data to 
    /// be processed together with a delegate, called the processing unit, which receives a 
    /// piece of data and can process them, using the IO and computing resources of the
    /// system.
    /// </summary>
    /// <typeparam name="TData">The type os data to be processed.</typeparam>
    public class ProcessingPool<TData>
    {
        /// <summary>
        /// One unit of work: the data, the delegate that processes it (filled from the default unit
        /// at Enqueue when null), and an optional callback invoked after processing.
        /// </summary>
        public class ProcessingEntry
        {
            public TData Data
            {
                get;
                set;
            }
            public Action<TData> ProcessingUnit
            {
                get;
                set;
            }
            public Action<ProcessingEventArgs<ProcessingEntry>> ProcessingCallback
            {
                get;
                set;
            }
        }

        #region Private instance fields

        /// <summary>
        /// Used for entries enqueued without their own processing unit; may be null, and then every
        /// entry must bring its own unit.
        /// </summary>
        private Action<TData> defaultProcessingUnit;

        /// <summary>
        /// Holds pending entries; the container is not synchronized itself, so every access happens
        /// under processingControlLock.
        /// </summary>
        private IPoolContainer<ProcessingEntry> dataQueue;
        /// <summary>
        /// This field hold the number of instances of DataWorker
        /// that have acquired a data item to be processed.
        /// </summary>
        private int workingUnits;
        /// <summary>
        /// Used in threadsafe operations using Monitor Class
        /// </summary>
        private object processingControlLock = new object();

        /// <summary>
        /// Starts at 1, so by default entries are processed one at a time.
        /// </summary>
        private int maxWorkingUnits = 1;


        #region Events
        /// <summary>
        /// Raised by SetStateInternal while processingControlLock is held, so handlers run inside
        /// the lock on the thread that caused the change.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;
        /// <summary>
        /// Event called when either a new data item is enqueued at the ProcessingPool
        /// or proccessing of data by DataWorkers has finished.
        /// </summary>
        public event EventHandler<ProcessingEventArgs<ProcessingEntry>> DataProcessed;
        #endregion

        #region Processing state

        /// <summary>
        /// Starts signaled to match the initial Idle state; SetStateInternal sets it on Idle and
        /// resets it for any other state.
        /// </summary>
        private ManualResetEvent waitHandleForIdle = new ManualResetEvent(true);

        /// <summary>
        /// Processing means at least one worker holds an entry; Pending means entries wait and no
        /// worker is active yet; Idle means no worker is active.
        /// </summary>
        public enum ProcessingStates : int
        {
            Processing,
            Pending,
            Idle
        }

        /// <summary>
        /// Used to store and response the current global state of the pool.
        /// </summary>
        private ProcessingStates state = ProcessingStates.Idle;


        /// <summary>
        /// Values are ordered so DataWorker can classify with comparisons: below int.MinValue + 2
        /// means Unknown or ThreadAbort, and below int.MaxValue excludes AppDomain unload.
        /// </summary>
        private enum AbortConditions : int
        {
            Unknown = int.MinValue,
            ThreadAbort = int.MinValue + 1,
            AppDomainUndload = int.MaxValue
        }
        #endregion

        #endregion

        #region Ctor

        /// <summary>
        /// The default container is a FIFO queue, so entries are taken in enqueue order.
        /// </summary>
        public ProcessingPool(Action<TData> defaultProcessingUnit) : this(defaultProcessingUnit, new QueuedPoolContainer<ProcessingEntry>())
        {
        }


        public ProcessingPool(
            Action<TData> defaultProcessingUnit,
            IPoolContainer<ProcessingEntry> poolContainer)
        {
            if (object.ReferenceEquals(poolContainer, null))
            {
                throw new ArgumentNullException("poolContainer");
            }

            this.defaultProcessingUnit = defaultProcessingUnit;
            this.dataQueue = poolContainer;
        }
      
        #endregion

        #region Methods

        public void Enqueue(TData dataToProcess, Action<TData> processingUnit, Action<ProcessingEventArgs<ProcessingEntry>> callback)
        {
            // Wraps the arguments in a new entry; a null processingUnit falls back to the default
            // unit.
            Enqueue(new ProcessingEntry() { Data = dataToProcess, ProcessingUnit = processingUnit, ProcessingCallback = callback });
        }

        public void Enqueue(ProcessingEntry processingEntry)
        {
            if (object.ReferenceEquals(processingEntry, null))
            {
                throw new ArgumentNullException("processingEntry");
            }
            // An entry needs either its own unit or the pool default; this is checked before
            // locking, so a rejected entry never reaches the container.
            if (defaultProcessingUnit == null && processingEntry.ProcessingUnit == null)
            {
                throw new ArgumentNullException("ProcessingUnit", "There is no default processing unit, so a specific one should be specified.");
            }
            if (processingEntry.ProcessingUnit == null)
            {
                processingEntry.ProcessingUnit = defaultProcessingUnit;
            }
            bool lockTaken = false;
            try
            {
                // Enters synchronized block.
                Monitor.Enter(processingControlLock, ref lockTaken);


                // Recycle on the container just stores the entry for a worker to take.
                dataQueue.Recycle(processingEntry);
                this.TempCountPending++;


                // Creates a new unit to process the data, if it is needed.
                if (workingUnits < maxWorkingUnits)
                {
                    // A queued worker that later finds no free slot or nothing pending returns
                    // without changing any counter.
                    ThreadPool.QueueUserWorkItem(DataWorker);
                }

                // Only Idle moves to Pending; if workers are already Processing, the state stays
                // as it is.
                if (state == ProcessingStates.Idle)
                {
                    SetStateInternal(ProcessingStates.Pending);
                }
            }
            finally
            {
                if (lockTaken) { Monitor.Exit(processingControlLock); }
            }
        }


        /// <summary>
        /// This methos removes all pending tasks from the queue, they will no more be
        /// processed.
        /// Returns the list of removed (not executed) tasks.
        /// </summary>
        /// <returns>The list of removed (not executed) tasks.</returns>
        public IEnumerable<ProcessingEntry> Cancel()
        {
            List<ProcessingEntry> list;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(processingControlLock, ref lockTaken);
                list = new List<ProcessingEntry>();
                // Drains the container in its take order into the returned list; entries already
                // taken by workers keep running.
                while (!dataQueue.IsEmpty)
                {
                    list.Add(dataQueue.TakeAway());
                }
                dataQueue.Clear();
                this.TempCountPending = 0;

                // Only Pending goes back to Idle here; a Processing pool becomes Idle when its
                // running workers finish.
                if (state == ProcessingStates.Pending)
                {
                    SetStateInternal(ProcessingStates.Idle);
                }
                return list;
            }
            finally
            {
                if (lockTaken) { Monitor.Exit(processingControlLock); }
            }
        }

        #endregion

        #region Properties

        #region Processing and pending data
        /// <summary>
        /// Gets the number of pending entries to be processed in this processingpool.
        /// </summary>
        public int CountPending
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(processingControlLock, ref lockTaken);
                    return this.TempCountPending;
                }
                finally
                {
                    if (lockTaken) { Monitor.Exit(processingControlLock); }
                }
            }
        }

        /// <summary>
        /// Gets the number of entries currently processed in this processingpool.
        /// Note: It is possible that the value shown to be zero but the state be processing, cause after
        /// decrementing/incrementing the associate value, the state is being set.
        /// Just use it after this process is done to get a real state of the processing pool.
        /// </summary>
        public int CountProcessing
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(processingControlLock, ref lockTaken);
                    return workingUnits;
                }
                finally
                {
                    if (lockTaken) { Monitor.Exit(processingControlLock); }
                }
            }
        }

        /// <summary>
        /// Gets the state of processing pool. The pool can be in one of this states:
        /// 1: Processing
        /// 2: Pending
        /// 3: Idle
        /// </summary>
        public ProcessingStates State
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(processingControlLock, ref lockTaken);
                    return state;
                }
                finally
                {
                    if (lockTaken) { Monitor.Exit(processingControlLock); }
                }
            }
        }

        public int MaxSimultaneousProcessing
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(processingControlLock, ref lockTaken);
                    return this.maxWorkingUnits;
                }
                finally
                {
                    if (lockTaken) { Monitor.Exit(processingControlLock); }
                }
            }
            set
            {
                // Equal values return without taking the lock or starting workers.
                if (value < 1)
                {
                    throw new ArgumentException("Value should be greater than 0(zero).");
                }
                if (this.maxWorkingUnits == value)
                {
                    return;
                }
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(processingControlLock, ref lockTaken);
                    int threadsToCreateCount;
                    /* 
                     * 1- Change max value.
                     * 2- Calculate the number of additional threads which could process 
                     * remaining data items.
                     * 3- Launch aditional threads.
                     */
                    maxWorkingUnits = value;
                    // Starts only as many workers as there are both free slots and pending
                    // entries. Example: raising 1 to 4 with 1 working and 10 pending starts min(3,
                    // 10) = 3 workers. Lowering gives a negative count, so nothing starts, and
                    // running workers keep draining because their loop does not recheck the limit.
                    threadsToCreateCount = Math.Min(maxWorkingUnits - workingUnits, this.TempCountPending);

                    for (int i = threadsToCreateCount; i > 0; i--)
                    {
                        ThreadPool.QueueUserWorkItem(DataWorker);
                    }

                }
                finally
                {
                    if (lockTaken) { Monitor.Exit(processingControlLock); }
                }
            }
        }


        public ManualResetEvent IdleWaitHandle
        {
            get
            {
                // Returns the live handle, so callers can WaitOne on it to block until the pool is
                // Idle.
                return this.waitHandleForIdle;
            }
        }
        #endregion

        #endregion

        #region Events handling

        private void DataWorker(object state)
        {
            bool lockTaken;
            ProcessingEntry data = null;
            lockTaken = false;
            try
            {
                //Get data if there is something to process
                Monitor.Enter(processingControlLock, ref lockTaken);

                // Another worker may already hold the slot or have taken the entry; returning here
                // skips the second block, so workingUnits is not decremented for a worker that
                // never incremented it.
                if (workingUnits >= maxWorkingUnits || TempCountPending == 0)
                {
                    return;
                }
                data = dataQueue.TakeAway();
                TempCountPending--;
                workingUnits++;
                // The first active worker moves the state to Processing.
                if (workingUnits == 1)
                {
                    SetStateInternal(ProcessingStates.Processing);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(processingControlLock);
                }
            }
            // Process data.

            lockTaken = false;
            AbortConditions abortCondition = AbortConditions.Unknown;
            // Marks the following try as a constrained execution region, so its finally blocks are
            // prepared ahead of time.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                while (data != null)
                {
                    Exception exc = null;
                    try
                    {
                        data.ProcessingUnit(data.Data);
                    }
                    catch (Exception ex)
                    {
                        exc = ex;
                        // A thread abort raised inside the unit is reset so this worker survives
                        // and goes on with the next entry; the failure is still reported through
                        // the event args.
                        abortCondition = CheckAbortConditions(ex);
                        if (abortCondition == AbortConditions.ThreadAbort)
                        {
                            Thread.ResetAbort();
                        }
                    }
                    finally
                    {
                        // True for Unknown and ThreadAbort; during AppDomain unload neither the
                        // callback nor the event runs.
                        if ((int)abortCondition < int.MinValue + 2)
                        {
                            ProcessingEventArgs<ProcessingEntry> args = new ProcessingEventArgs<ProcessingEntry>(data, exc);
                            if (data.ProcessingCallback != null)
                            {
                                try
                                {
                                    data.ProcessingCallback(args);
                                }
                                catch (Exception exc2)
                                {
                                    abortCondition = CheckAbortConditions(exc2);
                                    // A failing callback replaces the unit's error in the event
                                    // args unless the domain is unloading; in that case the event
                                    // still gets the original args.
                                    if (abortCondition < (AbortConditions)int.MinValue + 2)
                                    {
                                        if (abortCondition == AbortConditions.ThreadAbort)
                                        {
                                            Thread.ResetAbort();
                                        }
                                        args = new ProcessingEventArgs<ProcessingEntry>(data, exc2);
                                    }
                                }
                            }
                            // DataProcessed fires outside the lock for every finished entry, with
                            // or without a callback.
                            NotifyDataProcessed(args);
                        }
                    }
                    // Starts again to get another data piece to process, if there is.
                    Monitor.Enter(processingControlLock);
                    lockTaken = true;
                    // With nothing pending the loop ends while still holding the lock, and
                    // lockTaken tells the outer finally not to enter it again.
                    if (TempCountPending == 0)
                    {
                        data = null;
                    }
                    else
                    {
                        data = dataQueue.TakeAway();
                        TempCountPending--;
                        Monitor.Exit(processingControlLock);
                        lockTaken = false;
                    }
                }
            }
            catch (ThreadAbortException thae)
            {
                // An abort escaping the loop is reset unless the AppDomain is unloading.
                abortCondition = CheckAbortConditions(thae);
                if ((int)abortCondition < int.MaxValue)
                {
                    Thread.ResetAbort();
                }
            }
            finally
            {
                // Enters the lock only if the loop did not already exit holding it.
                if (!lockTaken)
                {
                    Monitor.Enter(processingControlLock);
                }
                workingUnits--;
                // The last worker to leave sets Idle, which signals IdleWaitHandle, except during
                // AppDomain unload.
                if (workingUnits == 0 && (int)abortCondition < int.MaxValue)
                {
                    SetStateInternal(ProcessingStates.Idle);
                }
                Monitor.Exit(processingControlLock);
            }
        }

        private void NotifyDataProcessed(ProcessingEventArgs<ProcessingEntry> e)
        {
            // Copies the delegate first, so an unsubscribe between the null check and the call
            // cannot leave it null.
            EventHandler<ProcessingEventArgs<ProcessingEntry>> handler = this.DataProcessed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Helper methods

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        private void SetStateInternal(ProcessingStates newState)
        {
            // Captures the old state for the event args before it is overwritten.
            StateChangedEventArgs e = new StateChangedEventArgs(this.state, newState);
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with a finally inside a constrained region keeps the wait handle and
            // the state update from being split by a thread abort, because an abort does not
            // interrupt a finally block.
            try { }
            finally
            {
                if (newState == ProcessingStates.Idle)
                {
                    this.waitHandleForIdle.Set();
                }
                else
                {
                    this.waitHandleForIdle.Reset();
                }
                state = newState;
            }

            var handler = this.StateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static AbortConditions CheckAbortConditions(Exception exc)
        {
            var condition = AbortConditions.Unknown;
            // AppDomain unload is checked last, so it takes precedence over a thread abort;
            // anything else stays Unknown.
            condition = exc is ThreadAbortException ? AbortConditions.ThreadAbort : condition;
            condition = System.AppDomain.CurrentDomain.IsFinalizingForUnload() ? AbortConditions.AppDomainUndload : condition;
            return condition;
        }

        /// <summary>
        /// Mirrors how many entries sit in the container; it is read and changed only under
        /// processingControlLock.
        /// </summary>
        private int TempCountPending
        {
            get;
            set;
        }
        #endregion

        public class StateChangedEventArgs : EventArgs
        {
            internal StateChangedEventArgs(ProcessingStates previous, ProcessingStates newState)
            {
                this.Previous = previous;
                this.NewSate = newState;
                // Local time taken when the args are built, just before the state field changes.
                this.Timestamp = DateTime.Now;
            }
            public ProcessingStates Previous
            {
                get;
                internal set;
            }
            public ProcessingStates NewSate
            {
                get;
                internal set;
            }
            public DateTime Timestamp
            {
                get;
                internal set;
            }
        }
    }

    /// <summary>
    /// Error is null on success; otherwise it holds the unit's exception, or the callback's
    /// exception when the callback threw.
    /// </summary>
    public class ProcessingEventArgs<TData> : EventArgs
    {
        public ProcessingEventArgs(TData data, Exception error)
        {
            Data = data;
            Error = error;
        }

        public TData Data { get; private set; }

        public Exception Error { get; private set; }
    }
}
