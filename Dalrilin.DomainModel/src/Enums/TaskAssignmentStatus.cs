namespace Dalrilin.DomainModel.Enums
{
    /// <summary>
    /// Status of a task assignment (Trx_International_TaskAssignment_Status.Status). A new
    /// assignment starts as Processing; 1 is the value its sibling records (check-in, overseas
    /// and remittance status) start with.
    /// </summary>
    public enum TaskAssignmentStatus
    {
        Processing = 1
    }
}
