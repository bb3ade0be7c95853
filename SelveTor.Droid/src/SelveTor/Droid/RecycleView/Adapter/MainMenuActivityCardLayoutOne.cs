/*
 * Carousel card holder that passes its view and position callback straight to CarouselViewHolder.
 */
using Android.Views;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;

namespace SelveTor.Droid.RecycleView.Adapter;

public class MainMenuActivityCardLayoutOne :CarouselViewHolder
{
    public MainMenuActivityCardLayoutOne(View itemView, Action<int> listener) : base(itemView, listener)
    {
    }
}
