// Stand-in for Migrator.NET's Migrator.Framework (not served here): the attribute, base class and
// column description that the migration library (006) uses. Written from those callers only.
using System;
using System.Data;

namespace Migrator.Framework
{
    /// <summary>
    /// Marks a migration class with the database version it brings the schema to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MigrationAttribute : Attribute
    {
        public MigrationAttribute(int version)
        {
            Version = version;
        }

        public int Version { get; private set; }
    }

    /// <summary>
    /// One schema step; the migrator hands it the provider before calling Up or Down.
    /// </summary>
    public abstract class Migration
    {
        public TransformationProvider Database { get; set; }

        public abstract void Up();

        public abstract void Down();
    }

    [Flags]
    public enum ColumnProperty
    {
        None = 0,
        Null = 1,
        NotNull = 2,
        Identity = 4,
        PrimaryKey = 8,
        Unsigned = 16,
        PrimaryKeyWithIdentity = PrimaryKey | Identity
    }

    /// <summary>
    /// A column of AddTable/AddColumn. A string default is an SQL expression, any other default a value.
    /// </summary>
    public class Column
    {
        public Column(string name, DbType type) : this(name, type, 0, ColumnProperty.None, null) { }

        public Column(string name, DbType type, ColumnProperty property) : this(name, type, 0, property, null) { }

        public Column(string name, DbType type, ColumnProperty property, object defaultValue) : this(name, type, 0, property, defaultValue) { }

        public Column(string name, DbType type, int size) : this(name, type, size, ColumnProperty.None, null) { }

        public Column(string name, DbType type, int size, ColumnProperty property) : this(name, type, size, property, null) { }

        public Column(string name, DbType type, int size, ColumnProperty property, object defaultValue)
        {
            Name = name;
            Type = type;
            Size = size;
            ColumnProperty = property;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }
        public DbType Type { get; private set; }
        public int Size { get; private set; }
        public ColumnProperty ColumnProperty { get; private set; }
        public object DefaultValue { get; private set; }
    }
}
