using System;
using System.Threading;
using System.Windows.Forms;

namespace KChecker
{
	/// <summary>
	/// プログレスダイアログを作成する。
	/// </summary>
	public class ProgressDialog : IDisposable
	{
		//プログレスフォーム
		private FormProgress frmProgress;
		//スレッド間通信用
		private ManualResetEvent startEvent;
		//プログレスダイアログのスレッド
		private Thread thread;
		//オーナーウインドウ
		private Form frmOwner;
		//中断されたか
		private bool canceled;
		//プログレス表示したか
		private bool showed;
		/// <summary>
		/// Close() sets this. It lets frmProgress_Closing tell that close apart from any other close
		/// attempt, and Dispose know that the dialog thread disposes the form.
		/// </summary>
		private bool closing;

		//タイトル
		private string title = "処理中";
		/// <summary>
		/// ダイアログのタイトル
		/// </summary>
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
				//フォームを更新
				if(frmProgress != null)
				{
					// Invoke runs the update on the dialog thread and blocks until it ends. Before
					// Show, only the field is stored, and Run applies it.
					frmProgress.Invoke(new MethodInvoker(SetTitle));
				}
			}
		}

		//メッセージ
		private string message = "";
		/// <summary>
		/// プログレス表示中のメッセージ
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
				//フォームを更新
				if(frmProgress != null)
				{
					frmProgress.Invoke(new MethodInvoker(SetMessage));
				}
			}
		}

		//最小値
		private int minimum = 0;
		/// <summary>
		/// プロブレスバーの最小値
		/// </summary>
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				this.minimum = value;
				//フォームを更新
				if(frmProgress != null)
				{
					frmProgress.Invoke(new MethodInvoker(SetMinimum));
				}
			}
		}

		//最大値
		private int maximum = 100;
		/// <summary>
		/// プロブレスバーの最大値
		/// </summary>
		public int Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				this.maximum = value;
				//フォームを更新
				if(frmProgress != null)
				{
					frmProgress.Invoke(new MethodInvoker(SetMaximum));
				}
			}
		}

		//値
		private int progressValue = 0;
		/// <summary>
		/// プロブレスバーの値
		/// </summary>
		public int Value
		{
			get
			{
				return this.progressValue;
			}
			set
			{
				this.progressValue = value;
				//フォームを更新
				if(frmProgress != null)
				{
					// The value must lie between Minimum and Maximum, or ProgressBar throws
					// ArgumentOutOfRangeException on the dialog thread.
					frmProgress.Invoke(new MethodInvoker(SetValue));
				}
			}
		}

		/// <summary>
		/// プログレスが中断されたかどうか
		/// </summary>
		public bool Canceled
		{
			get{ return canceled; }
		}

		public void Show(Form Owner)
		{
			//多重に表示しようとしていないかをチェックする
			if(showed)
			{
				// Each instance can be shown once, because showed is never reset.
				throw new Exception("フォーム表示済みです。");
			}
			//フラグを設定する
			showed = true;
			canceled = false;
			//オーナーフォームを格納
			frmOwner = Owner;
			//スレッド間通信用のイベントを取得
			startEvent = new ManualResetEvent(false);
			//プログレスダイアログのフォームを作成するスレッドを開始
			thread = new Thread(new ThreadStart(this.Run));
			// It runs as a background thread so that an open dialog does not keep the process
			// alive.
			thread.IsBackground = true;
			// Windows Forms needs a single-threaded apartment to run the modal dialog.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			//プログレスダイアログの作成を待機する
			startEvent.WaitOne();
			startEvent.Close();
		}
		public void Show()
		{
			Show(null);
		}

		//プログレスダイアログのフォームを作成するスレッド
		private void Run()
		{
			//進捗ダイアログ作成
			frmProgress = new FormProgress();
			//中断ボタンイベント
			frmProgress.btnCancel.Click += new EventHandler(btnCancel_Click);
			frmProgress.Closing += new System.ComponentModel.CancelEventHandler(frmProgress_Closing);
			//アクティベートイベントで、プログレスダイアログ表示待機を解除する
			frmProgress.Activated += new EventHandler(frmProgress_Activated);
			frmProgress.Text = title;
			frmProgress.lblMessage.Text = message;
			frmProgress.pgsMain.Maximum = maximum;
			frmProgress.pgsMain.Minimum = minimum;
			// The value is set after the range so that it is checked against the final Minimum and
			// Maximum.
			frmProgress.pgsMain.Value = progressValue;
			//進捗ダイアログ表示
			frmProgress.Shown += new EventHandler(frmProgress_Shown);
			frmProgress.ShowDialog();
			//後始末
			frmProgress.Dispose();
		}

		private void frmProgress_Shown(object sender, EventArgs e)
		{
			//オーナーウインドウの中央に表示する。
			if(frmOwner != null)
			{
				frmProgress.StartPosition = FormStartPosition.Manual;
				// This centres the dialog on the owner. For example, an owner at Left 100 and
				// Width 600 with a dialog Width of 260 gives Left 270.
				frmProgress.Left = frmOwner.Left + (frmOwner.Width - frmProgress.Width)/2;
				frmProgress.Top  = frmOwner.Top  + (frmOwner.Height - frmProgress.Height)/2;
			}
		}

		/// <summary>
		/// 進捗ダイアログを閉じる
		/// </summary>
		public void Close()
		{
			// The flag must be set before closing, or frmProgress_Closing would refuse the close.
			closing = true;
			frmProgress.Invoke(new MethodInvoker(frmProgress.Close));
		}

		/// <summary>
		/// 進捗ダイアログを破棄
		/// </summary>
		public void Dispose()
		{
			//Close の後はスレッドがフォームを破棄するので、その終了を待つ
			if(closing)
				thread.Join();
			else
				frmProgress.Invoke(new MethodInvoker(frmProgress.Dispose));
		}

		/// <summary>
		/// タイトルを設定
		/// </summary>
		public void SetTitle()
		{
			if(frmProgress != null && ! frmProgress.IsDisposed)
			{
				frmProgress.Text = title;
			}
		}

		/// <summary>
		/// メッセージを設定
		/// </summary>
		public void SetMessage()
		{
			if(frmProgress != null && ! frmProgress.IsDisposed)
			{
				frmProgress.lblMessage.Text = message;
			}
		}

		/// <summary>
		/// プログレス最小値を設定
		/// </summary>
		public void SetMinimum()
		{
			if(frmProgress != null && ! frmProgress.IsDisposed)
			{
				frmProgress.pgsMain.Minimum = minimum;
			}
		}

		/// <summary>
		/// プログレス最大値を設定
		/// </summary>
		public void SetMaximum()
		{
			if(frmProgress != null && ! frmProgress.IsDisposed)
			{
				frmProgress.pgsMain.Maximum = maximum;
			}
		}

		/// <summary>
		/// プログレスバーの値を設定
		/// </summary>
		public void SetValue()
		{
			if(frmProgress != null && ! frmProgress.IsDisposed)
			{
				frmProgress.pgsMain.Value = progressValue;
			}
		}

		/// <summary>
		/// 中断ボタンの処理
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// This is written on the dialog thread, and the worker polls it through Canceled.
			canceled = true;
		}

		/// <summary>
		/// プログレスダイアログがアクティブになった時、Showメソッドの処理を解除する。
		/// </summary>
		private void frmProgress_Activated(object sender, EventArgs e)
		{
			//アクティベートイベントを解除する
			frmProgress.Activated -= new EventHandler(frmProgress_Activated);
			//Showメソッドの処理を再開
			startEvent.Set();
		}

		/// <summary>
		/// プログレスダイアログが Close メソッドによらず、終了しようとした時、終了をキャンセルする。
		/// </summary>
		private void frmProgress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Close メソッドによらず、プログレスダイアログが終了しようとした時、終了をキャンセルする
			if(! closing)
			{
				// Escape and the cancel button's DialogResult both try to close the modal form.
				// The close is refused here and recorded as a cancel, so the dialog stays open
				// until Close() is called.
				e.Cancel = true;
				canceled = true;
			}
		}
	}
}
