// Stands in for Xamarin.Forms' XAML loader, which no package registry serves to this machine: it builds a page
// from the XAML embedded beside its class, as Xamarin.Forms does at run time, for the elements in Elements.cs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Compile = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The options are dropped here, while Xamarin.Forms keeps them in the attribute's
        /// XamlCompilationOptions property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    public static class Extensions
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        private static readonly XNamespace Forms = "http://xamarin.com/schemas/2014/forms";

        public static T LoadFromXaml<T>(this T view, Type callingType) where T : Element
        {
            var ressource = callingType.FullName + ".xaml";
            using (var flux = callingType.Assembly.GetManifestResourceStream(ressource))
            {
                if (flux == null) throw new InvalidOperationException("Pas de ressource " + ressource);
                Remplir(view, XDocument.Load(flux).Root, view);
            }
            return view;
        }

        private static void Remplir(Element element, XElement xml, Element racine)
        {
            foreach (var attribut in xml.Attributes())
            {
                if (attribut.IsNamespaceDeclaration || (attribut.Name == X + "Class" && element == racine)) continue;
                if (attribut.Name == X + "Name")
                {
                    racine.Noms.Add(attribut.Value, element);
                    continue;
                }
                // Only events and writable string properties are set, with the raw attribute text;
                // Xamarin.Forms turns the text into typed values through type converters and
                // evaluates markup extensions.
                var nom = attribut.Name.Namespace == XNamespace.None ? attribut.Name.LocalName : null;
                var evenement = nom == null ? null : element.GetType().GetEvent(nom);
                var propriete = nom == null ? null : element.GetType().GetProperty(nom);
                if (evenement != null)
                {
                    var methode = racine.GetType().GetMethod(attribut.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (methode == null) throw new InvalidOperationException($"{nom}: pas de méthode {attribut.Value} dans {racine.GetType()}");
                    evenement.AddEventHandler(element, Delegate.CreateDelegate(evenement.EventHandlerType, racine, methode));
                }
                else if (propriete != null && propriete.CanWrite && propriete.PropertyType == typeof(string))
                {
                    propriete.SetValue(element, attribut.Value);
                }
                else
                {
                    throw new InvalidOperationException($"{xml.Name.LocalName}: attribut {attribut.Name} inconnu");
                }
            }
            foreach (var enfantXml in xml.Elements())
            {
                // Only views named in the Xamarin.Forms namespace are built here; Xamarin.Forms
                // also builds types from clr-namespace prefixes.
                var type = enfantXml.Name.Namespace == Forms ? typeof(Element).Assembly.GetType("Xamarin.Forms." + enfantXml.Name.LocalName) : null;
                if (type == null || !typeof(View).IsAssignableFrom(type)) throw new InvalidOperationException($"Élément inconnu: {enfantXml.Name}");
                var enfant = (View)Activator.CreateInstance(type);
                Remplir(enfant, enfantXml, racine);
                var children = element.GetType().GetProperty("Children");
                var content = element.GetType().GetProperty("Content");
                if (children != null) ((IList<View>)children.GetValue(element)).Add(enfant);
                else if (content != null && content.GetValue(element) == null) content.SetValue(element, enfant);
                else throw new InvalidOperationException($"{xml.Name.LocalName} ne peut pas contenir {enfantXml.Name.LocalName}");
            }
        }
    }
}
