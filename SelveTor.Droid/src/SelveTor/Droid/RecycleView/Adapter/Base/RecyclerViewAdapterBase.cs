/*
 * Base adapter giving RecyclerView adapters a shared activity field and a public keyboard-hiding
 * handler.
 */
using System;
using Android.App;
using AndroidX.RecyclerView.Widget;

namespace SelveTor.Droid.RecycleView.Adapter.Base
{
    public abstract class RecyclerViewAdapterBase : RecyclerView.Adapter
    {
        protected Activity activity;
        public EventHandler HideKeyboardHandler;
    }
}
