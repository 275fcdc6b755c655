/*
 * Binds a Java callback interface so C# code can implement it or call it through the invoker type
 * named in its Register attribute.
 */
using Android.Runtime;
using Android.Text;

namespace Net.Braremex.Htmlspanner
{
    /// <summary>
    /// Its single method receives the spanner and a SpannableStringBuilder and returns void, so any
    /// effect must come through those two arguments.
    /// </summary>
    [global::Android.Runtime.Register("net/braremex/htmlspanner/SpanCallback", "", "Net.Braremex.Htmlspanner.ISpanCallbackInvoker")]
    public interface ISpanCallback : IJavaObject
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='SpanCallback']/method[@name='applySpan' and count(parameter)=2 and parameter[1][@type='net.braremex.htmlspanner.HtmlSpanner'] and parameter[2][@type='android.text.SpannableStringBuilder']]"
        [Register("applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler:Net.Braremex.Htmlspanner.ISpanCallbackInvoker, HtmlSpanner.Android")]
        void ApplySpan(global::Net.Braremex.Htmlspanner.HtmlSpanner spanner, global::Android.Text.SpannableStringBuilder builder);

    }
}
