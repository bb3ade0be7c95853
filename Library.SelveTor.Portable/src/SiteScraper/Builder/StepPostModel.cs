/*
 * A fluent builder for form values to post. AddFormValue and RemoveKey edit StepValues, and the
 * setters record a build id, form name and op. SealObject copies those three into StepValues at
 * call time, so it belongs after the setters and after any AddFormValue that uses the same keys.
 */
using Library.SelveTor.Portable.SiteScraper.Builder.Interfaces;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.SiteScraper.Builder
{
    public class StepPostModel : IStepPostModel<StepPostModel>
    {
        public StepPostModel()
        {

        }

        public readonly Dictionary<string, string> StepValues = new Dictionary<string, string>();

        public string FormId { get; set; }
        public string FormName { get; set; }
        public string Op { get; set; }


        public StepPostModel SetFormId(string id)
        {
            FormId = id;
            return this;
        }

        public StepPostModel SetFormName(string name)
        {
            FormName = name;
            return this;
        }

        public StepPostModel SetOpValue(string value)
        {
            Op = value;
            return this;

        }

        /// <summary>
        /// Removing first lets a key be replaced instead of Add throwing on a duplicate.
        /// </summary>
        public StepPostModel AddFormValue(string key, string value)
        {
            RemoveKey(key);
            StepValues.Add(key, value);
            return this;
        }

        public StepPostModel RemoveKey(string key)
        {
            if (StepValues.ContainsKey(key))
            {
                StepValues.Remove(key);
            }

            return this;
        }

        public void SealObject()
        {
            // FormId becomes form_build_id and FormName becomes form_id. Removing first keeps
            // repeated calls from throwing, and a null setter value is stored as null.
            StepValues.Remove("form_build_id");
            StepValues.Remove("form_id");
            StepValues.Remove("op");

            StepValues.Add("form_build_id", FormId);
            StepValues.Add("form_id", FormName);
            StepValues.Add("op", Op);
        }
    }
}
