namespace quareLin.Contracts;

/// <summary>
/// A query result chunk: named, typed columns and rows of untyped values.
/// </summary>
public sealed record QueryColumn(string Name, string Type);

public sealed record QueryChunk(
    IReadOnlyList<QueryColumn> Columns,
    IReadOnlyList<object?[]> Rows);
