/*
 * Exposes a Java font-lookup interface to C#. The Register attributes tie the interface and each
 * getter to a Java name and JNI signature. Calls on either side then reach the same Java object
 * through the named invoker type.
 */
using Android.Runtime;
using System;

namespace Net.Braremex.Htmlspanner
{
    /// <summary>
    /// The empty second argument gives no JNI signature for the interface itself. The third names
    /// the invoker class that wraps Java objects implementing it.
    /// </summary>
    [Register("net/braremex/htmlspanner/FontResolver", "", "Net.Braremex.Htmlspanner.IFontResolverInvoker")]
    public interface IFontResolver : IJavaObject
    {


        FontFamily DefaultFont
        {
            // The "()" in the signature means the Java getter takes no arguments. Its return type
            // must match FontFamily's Java name, or the binding cannot resolve it.
            [Register("getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetDefaultFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpanner.Android")] get;
        }

        FontFamily MonoSpaceFont
        {
            [Register("getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetMonoSpaceFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpanner.Android")] get;
        }

        FontFamily SansSerifFont
        {
            [Register("getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSansSerifFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpanner.Android")] get;
        }

        FontFamily SerifFont
        {
            [Register("getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSerifFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpanner.Android")] get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']/method[@name='getFont' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpanner.Android")]
        FontFamily GetFont(string fontName);

    }
}
