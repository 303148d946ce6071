namespace App
{
    /// <summary>
    /// One product known to ProductRegistry. An empty EvaluationCode or LmaId means the product has
    /// none of its own.
    /// </summary>
    internal class ProductInfo
    {
        internal ProductInfo(string appId, string name, string validationKey, string evaluationCode, bool listed, string lmaId)
        {
            AppId = appId;
            Name = name;
            ValidationKey = validationKey;
            EvaluationCode = evaluationCode;
            LmaId = lmaId;
        }

        internal string AppId { get; }

        internal string Name { get; }

        internal string ValidationKey { get; }

        internal string EvaluationCode { get; }

        internal string LmaId { get; }
    }
}
