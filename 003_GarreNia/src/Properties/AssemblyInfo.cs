using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GarreNia.Tests")]
