[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Controls.Tests")]
