using Xunit;

// Os testes usam uma so porta serial e o ClassData.MainData compartilhado
[assembly: CollectionBehavior(DisableTestParallelization = true)]
