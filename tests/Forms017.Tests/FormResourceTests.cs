/*
 * Creates and disposes every concrete Form type with a public parameterless constructor in the
 * FIXCHList assembly. It then fails, listing their names, for forms whose construction threw
 * MissingManifestResourceException. Any other constructor failure is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace Forms017.Tests
{
    // Each form whose designer code opens a ComponentResourceManager finds its resource set.
    public class FormResourceTests
    {
        [Fact]
        public void NoFormLacksItsDesignerResourceSet()
        {
            Type[] types;
            // If some types fail to load, the ones that did load are still checked.
            try { types = typeof(FIXCHList).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

            List<string> missing = new List<string>();
            foreach (Type t in types.Where(t => !t.IsAbstract && typeof(Form).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
            {
                try { ((Form)Activator.CreateInstance(t)).Dispose(); }
                catch (TargetInvocationException e) when (e.InnerException is MissingManifestResourceException) { missing.Add(t.Name); }
                catch (Exception) { }
            }
            Assert.Empty(missing);
        }
    }
}
