/*
 * Keeps an in-memory list of draws that each public method guards with a lock. The list can be fed
 * three ways: replace it all, append a batch after dropping draws already stored, or add a single
 * newest draw. After each change, every subscriber of the matching event is queued on the thread
 * pool, so handlers run on other threads, in no set order, and may still be running after the
 * method returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LotteryBase
{
    public class DrawManage
    {
        public event Action<List<Draw>> ResetDrawsEvent;
        public event Action<List<Draw>> AddDrawsBackEvent;
        public event Action<NewDraw> AddNewDrawsEvent;

        public NewDraw NewestDraw { get; }

        /// <summary>
        /// Also serves as the lock object, so the reset, batch-add and single-add methods never run
        /// at the same time.
        /// </summary>
        private List<Draw> store = new List<Draw>();

        /// <summary>
        /// Ident of the last draw offered to AddNewDraw, so an immediate repeat is rejected without
        /// scanning the store.
        /// </summary>
        private string newestDrawIdent = "";

        public void ResetDraws(List<Draw> datas)
        {
            lock (store)
            {
                store.Clear();
                // The elements are copied into the store, but handlers receive the caller's own
                // list object.
                store.AddRange(datas);
                if (ResetDrawsEvent != null) ThreadEvent(ResetDrawsEvent.GetInvocationList(), datas);
            }
        }

        public void AddDraws(List<Draw> datas)
        {
            lock (store)
            {
                // Only the draws before the first already-stored draw are kept, and handlers get
                // this screened list rather than datas.
                var screenDraw = ScreenDraw(datas);
                store.AddRange(screenDraw);
                if (AddDrawsBackEvent != null) ThreadEvent(AddDrawsBackEvent.GetInvocationList(), screenDraw);
            }
        }

        public bool AddNewDraw(NewDraw draw)
        {
            lock (store)
            {
                // The Ident is recorded before the store check, so a draw that is already stored
                // still becomes the last one seen, and a second offer of it returns false at this
                // line.
                if (newestDrawIdent != "" && newestDrawIdent == draw.Draw.Ident) return false;
                newestDrawIdent = draw.Draw.Ident;
                if (DrawLogContain(draw.Draw)) return false;
                store.Add(draw.Draw);
                if (AddNewDrawsEvent != null) ThreadEvent(AddNewDrawsEvent.GetInvocationList(), draw);
            }
            return true;
        }

        private List<Draw> ScreenDraw(List<Draw> draws)
        {
            var _draws = new List<Draw>();
            // The loop stops at the first draw already in the store instead of skipping it, so the
            // batch is taken to list new draws before known ones; for example [A, B, C] with B
            // stored yields only [A].
            foreach (var item in draws)
            {
                if (!DrawLogContain(item))
                    _draws.Add(item);
                else break;
            }
            return _draws;
        }

        /// <summary>
        /// Linear scan comparing Ident, so each check costs time in proportion to the store's size.
        /// </summary>
        private bool DrawLogContain(Draw draw)
        {
            foreach (var item in store)
            {
                if (draw.Ident == item.Ident) return true;
            }
            return false;
        }

        #region EventThread
        private void ThreadEvent(Delegate[] delegAry, List<Draw> draws)
        {
            // The foreach cast assumes every invocation entry is an Action<List<Draw>>; each
            // handler gets its own work item, and an exception it throws is not caught here.
            foreach (Action<List<Draw>> deleg in delegAry)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(obj => { deleg(draws); }));
            }
        }

        private void ThreadEvent(Delegate[] delegAry, NewDraw draw)
        {
            foreach (Action<NewDraw> deleg in delegAry)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(obj => { deleg(draw); }));
            }
        }
        #endregion
    }
}
