/*
 * Binds consent categories to rows showing a title, a body and, for optional categories only, an
 * accept/decline radio group. Which button is checked comes from one adapter-wide default when it
 * is set, and otherwise from each category's own HasConsented. SetCategoriesTrue turns that
 * default to true and redraws every row, so every row then shows accept. The listener passed in
 * reaches each holder when it is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Shared.Helper;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace SelveTor.Droid.RecycleView.Adapter
{
public class ConsentManagerCategoryAdapter : RecyclerView.Adapter
{
    private Context _context;
    /// <summary>
    /// Holds only the holder bound most recently; each bind overwrites it.
    /// </summary>
    private ConsentManagerCategoryViewHolder _categoryHolder;
    private Action<int, bool> _actionListener;

    public override int ItemCount => _categories.Count();

    private IEnumerable<Category> _categories;
    /// <summary>
    /// Null lets each category's HasConsented decide; true or false overrides it for every row.
    /// </summary>
    private bool? _defaultCategoryValue;

    public ConsentManagerCategoryAdapter(Context context, IEnumerable<Category> categories, bool? defaultCategoryValue, Action<int, bool> listener)
    {
        _context = context;
        _categories = categories;
        _defaultCategoryValue = defaultCategoryValue;
        _actionListener = listener;
    }

    public void SetCategoriesTrue()
    {
        _defaultCategoryValue = true;
        // Redraws all rows so the new default reaches rows already on screen.
        this.NotifyDataSetChanged();
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        _categoryHolder = holder as ConsentManagerCategoryViewHolder;

        if (_categoryHolder != null)
        {
            FontHelper.SetStyle(_context, _categoryHolder.Title, _categories.ElementAt(position).Title, FontSizeType.Medium,
                FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
            FontHelper.SetStyle(_context, _categoryHolder.Body, _categories.ElementAt(position).Body, FontSizeType.Medium, FontFaceType.Light, ColorHelper.BlackHex2A2A2D, null);
            
            // Hiding the group does not change its buttons; the switch below still sets them for
            // non-optional rows.
            _categoryHolder.RadioGroup.Visibility = _categories.ElementAt(position).IsOptional ? ViewStates.Visible : ViewStates.Gone;

            _categoryHolder.AcceptRadioButton.Text = _categories.ElementAt(position).OptionAcceptLabel;
            _categoryHolder.DeclineRadioButton.Text = _categories.ElementAt(position).OptionDeclineLabel;

            _categoryHolder.AcceptRadioButton.ButtonTintList = ColorStateList.ValueOf(ColorHelper.RedHexD40918);
            _categoryHolder.DeclineRadioButton.ButtonTintList = ColorStateList.ValueOf(ColorHelper.RedHexD40918);

            // For example, with the default true, every row shows accept checked even if its
            // HasConsented is false; with the default null and HasConsented false, decline is
            // checked.
            switch (_defaultCategoryValue)
            {
                case true:
                    _categoryHolder.AcceptRadioButton.Checked = true;
                    _categoryHolder.DeclineRadioButton.Checked = false;
                    break;
                case false:
                    _categoryHolder.AcceptRadioButton.Checked = false;
                    _categoryHolder.DeclineRadioButton.Checked = true;
                    break;
                default:
                    // With no recorded consent, both buttons are cleared so a recycled holder does
                    // not keep the previous row's choice.
                    if (_categories.ElementAt(position).HasConsented != null)
                    {
                        // Comparing the nullable with true and with false makes exactly one button
                        // checked, because null is excluded by the test above.
                        _categoryHolder.AcceptRadioButton.Checked = _categories.ElementAt(position).HasConsented == true;
                        _categoryHolder.DeclineRadioButton.Checked = _categories.ElementAt(position).HasConsented == false;
                    }
                    else
                    {
                        _categoryHolder.RadioGroup.ClearCheck();
                    }
                    break;
            }
        }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var view = LayoutInflater.From(parent.Context)
            .Inflate(Resource.Layout.consent_manager_category_row, parent, false);

        return new ConsentManagerCategoryViewHolder(view, _actionListener);
    }
}


}
