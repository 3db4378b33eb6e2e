namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry
    {
        /// <summary>
        /// Disposes the contexts that the last job opened; each job opens new ones.
        /// </summary>
        protected override void DisposeContexts()
        {
            _sourceEntities?.Dispose();
            _destinationEntities?.Dispose();
        }
    }
}
