/// <summary>
/// Runs a generic state machine over an owner of type T, calling Enter, Execute and Exit on
/// FSMState objects. Configure stores the owner and enters the first state. Update must be called
/// by the host each frame and runs the global state before the current one. ChangeState exits the
/// old state before entering the new one and keeps the old as previous. Because of this, reverting
/// from B to A and reverting again returns to B.
/// </summary>
public abstract class FSMState<T> {
   public abstract void Enter(T entity);
   public abstract void Execute(T entity);
   public abstract void Exit(T entity);
}


public class FiniteStateMachine<T> {
   private T Owner;
   private FSMState<T> CurrentState;
   private FSMState<T> PreviousState;
   private FSMState<T> GlobalState;

   public void Awake() {
      CurrentState = null;
      PreviousState = null;
      GlobalState = null;
   }

   public void Configure(T owner, FSMState<T> InitialState) {
      Owner = owner;
      ChangeState(InitialState);
   }

   public void Update() {  // Set in the mono Update
      if (GlobalState != null)
         GlobalState.Execute(Owner);
      if (CurrentState != null)
         CurrentState.Execute(Owner);
   }

   public void ChangeState(FSMState<T> NewState) {
      PreviousState = CurrentState;
      if (CurrentState != null)
         CurrentState.Exit(Owner);
      CurrentState = NewState;
      if (CurrentState != null)
         CurrentState.Enter(Owner);
   }

   public void RevertToPreviousState() {
      if (PreviousState != null)
         ChangeState(PreviousState);
   }

}//FiniteStateMachine
