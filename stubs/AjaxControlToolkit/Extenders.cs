// Stand-in for AjaxControlToolkit, which NuGet does not serve here. It holds only the three
// extenders, with the members this project's markup and code use, and small browser scripts
// of its own that do their work.
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Base of the extenders: finds the controls that the ID properties name.
    /// </summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
        protected WebControl FindWebControl(string id)
        {
            return (WebControl)NamingContainer.FindControl(id);
        }
    }
    /// <summary>
    /// Shows WatermarkText in the empty text box as its placeholder, so the text is never posted.
    /// </summary>
    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            FindWebControl(TargetControlID).Attributes["placeholder"] = WatermarkText;
        }
    }
    /// <summary>
    /// Keeps the popup panel hidden; a click on the target shows it and a click on the cancel
    /// control hides it, both without a postback.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        public string PopupControlID { get; set; }
        public string CancelControlID { get; set; }
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = FindWebControl(PopupControlID);
            popup.Style["display"] = "none";
            string script = "document.getElementById('" + popup.ClientID + "').style.display='{0}'; return false;";
            FindWebControl(TargetControlID).Attributes["onclick"] = string.Format(script, "block");
            if (!string.IsNullOrEmpty(CancelControlID))
            {
                FindWebControl(CancelControlID).Attributes["onclick"] = string.Format(script, "none");
            }
        }
    }
    /// <summary>
    /// Once MinimumPrefixLength letters are typed, posts prefixText and count to the JSON service
    /// ServicePath/ServiceMethod and lists its answers under the text box. A pick sets the text,
    /// hands the item to the OnClientItemSelected function and raises the box's change event.
    /// </summary>
    public class AutoCompleteExtender : ExtenderControlBase
    {
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; }
        public int CompletionSetCount { get; set; }
        public string OnClientItemSelected { get; set; }
        public AutoCompleteExtender()
        {
            MinimumPrefixLength = 3;
            CompletionSetCount = 10;
        }
        // An item of the service's answer that carries a value beside its text.
        public static string CreateAutoCompleteItem(string text, string value)
        {
            return new JavaScriptSerializer().Serialize(new Pair(text, value));
        }
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = FindWebControl(TargetControlID);
            target.Attributes["autocomplete"] = "off";
            string options = new JavaScriptSerializer().Serialize(new
            {
                id = target.ClientID,
                url = ResolveUrl(ServicePath) + "/" + ServiceMethod,
                min = MinimumPrefixLength,
                count = CompletionSetCount,
                selected = OnClientItemSelected
            });
            ScriptManager.RegisterStartupScript(Page, typeof(AutoCompleteExtender), ClientID, "(" + Script + ")(" + options + ");", true);
        }
        const string Script = @"function (o) {
    window.aceBoxes = window.aceBoxes || {};
    window.aceBoxes[o.id] = o;
    if (window.aceList) return;
    var list = window.aceList = document.createElement('div');
    list.style.cssText = 'position:absolute;display:none;background:#fff;border:1px solid #888;cursor:pointer;z-index:10000';
    document.body.appendChild(list);
    document.addEventListener('focusout', function (e) { if (window.aceBoxes[e.target.id]) list.style.display = 'none'; });
    document.addEventListener('input', function (e) {
        var box = e.target, o = window.aceBoxes[box.id], prefix = box.value;
        if (!o) return;
        list.style.display = 'none';
        if (prefix.length < o.min) return;
        var x = new XMLHttpRequest();
        x.open('POST', o.url);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.onload = function () {
            if (x.status != 200 || box.value != prefix) return;
            var items = JSON.parse(x.responseText).d;
            list.innerHTML = '';
            items.forEach(function (item) {
                var pair = item.charAt(0) == '{' ? JSON.parse(item) : { First: item, Second: item };
                var div = list.appendChild(document.createElement('div'));
                div.textContent = pair.First;
                div.onmousedown = function (ev) {
                    ev.preventDefault();
                    box.value = pair.First;
                    list.style.display = 'none';
                    if (o.selected) window[o.selected](box, { get_text: function () { return pair.First; }, get_value: function () { return pair.Second; } });
                    box.dispatchEvent(new Event('change'));
                };
            });
            var r = box.getBoundingClientRect();
            list.style.left = (r.left + window.scrollX) + 'px';
            list.style.top = (r.bottom + window.scrollY) + 'px';
            list.style.display = items.length ? 'block' : 'none';
        };
        x.send(JSON.stringify({ prefixText: prefix, count: o.count }));
    });
}";
    }
}
