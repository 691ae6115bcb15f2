// The client control of ViewerControl in Ajax mode (a page with an asp:ScriptManager). The server
// renders every page in a div of its own (printParentId + "_Page" + n) and the toolbar as plain HTML;
// this control pages through those divs and prints them in the browser, with no postback.
Type.registerNamespace('JalvoRia.VBReport.Web');

JalvoRia.VBReport.Web.ViewerClientControl = function (element) {
    JalvoRia.VBReport.Web.ViewerClientControl.initializeBase(this, [element]);
    this._handledElements = [];
};

JalvoRia.VBReport.Web.ViewerClientControl.prototype = {
    initialize: function () {
        JalvoRia.VBReport.Web.ViewerClientControl.callBaseMethod(this, 'initialize');
        if (this._totalPage <= 0) {
            return;
        }

        // The print-current script that the server writes copies the element printParentId, which
        // this mode does not render: it is put around the page divs here.
        var printParent = document.createElement('div');
        printParent.id = this._printParentId;
        var firstPage = this._getPage(1);
        firstPage.parentNode.insertBefore(printParent, firstPage);
        for (var i = 1; i <= this._totalPage; i++) {
            printParent.appendChild(this._getPage(i));
        }

        this._addClick(this._buttonFirstId, function () { this._showPage(1); });
        this._addClick(this._buttonPrevId, function () { this._showPage(this._viewPage - 1); });
        this._addClick(this._buttonNextId, function () { this._showPage(this._viewPage + 1); });
        this._addClick(this._buttonLastId, function () { this._showPage(this._totalPage); });
        this._addClick(this._buttonPrintAllId, this._printAll);
        var textbox = $get(this._textboxPageId);
        if (textbox) {
            $addHandlers(textbox, { change: this._onPageChange, keydown: this._onPageKeyDown }, this);
            this._handledElements.push(textbox);
        }

        this._showPage(this._viewPage);
    },

    dispose: function () {
        for (var i = 0; i < this._handledElements.length; i++) {
            $clearHandlers(this._handledElements[i]);
        }
        this._handledElements = [];
        JalvoRia.VBReport.Web.ViewerClientControl.callBaseMethod(this, 'dispose');
    },

    _getPage: function (pageNo) {
        return $get(this._printParentId + '_Page' + pageNo);
    },

    // A toolbar button runs its action instead of submitting the form.
    _addClick: function (id, action) {
        var button = $get(id);
        if (button) {
            $addHandler(button, 'click', Function.createDelegate(this, function (e) {
                e.preventDefault();
                action.call(this);
            }));
            this._handledElements.push(button);
        }
    },

    _onPageKeyDown: function (e) {
        if (e.keyCode === Sys.UI.Key.enter) {
            e.preventDefault();
            this._onPageChange();
        }
    },

    // The rule of the server's TextBox_TextChanged: only the text before "/" is used, an empty box
    // keeps the page, a non-number keeps only its digits ("p1a2" is 12), and no digits keeps the page.
    _onPageChange: function () {
        var text = $get(this._textboxPageId).value;
        if (text.indexOf('/') >= 0) {
            text = text.substring(0, text.indexOf('/'));
        }
        text = text.trim();

        var pageNo = this._viewPage;
        if (text !== '') {
            if (!/^[+-]?\d+$/.test(text)) {
                text = text.replace(/\D/g, '');
            }
            if (text !== '') {
                pageNo = parseInt(text, 10);
            }
        }
        this._showPage(pageNo);
    },

    // Shows one page, clamped to 1..totalPage, and sets the toolbar as RedrawLayout does on the server.
    _showPage: function (pageNo) {
        pageNo = Math.max(1, Math.min(pageNo, this._totalPage));
        for (var i = 1; i <= this._totalPage; i++) {
            this._getPage(i).style.display = (i === pageNo) ? 'block' : 'none';
        }
        this._viewPage = pageNo;

        var textbox = $get(this._textboxPageId);
        if (textbox) {
            textbox.value = pageNo;
        }
        var label = $get(this._labelTotalPageId);
        if (label) {
            label.innerHTML = ' / ' + this._totalPage;
        }
        this._setButton(this._buttonFirstId, pageNo > 1, this._buttonFirstImage, this._buttonFirstDisabledImage);
        this._setButton(this._buttonPrevId, pageNo > 1, this._buttonPrevImage, this._buttonPrevDisabledImage);
        this._setButton(this._buttonNextId, pageNo < this._totalPage, this._buttonNextImage, this._buttonNextDisabledImage);
        this._setButton(this._buttonLastId, pageNo < this._totalPage, this._buttonLastImage, this._buttonLastDisabledImage);
    },

    _setButton: function (id, enabled, image, disabledImage) {
        var button = $get(id);
        if (button) {
            button.disabled = !enabled;
            button.src = enabled ? image : disabledImage;
        }
    },

    // Prints every page, one per sheet, with everything else hidden, then restores the view.
    _printAll: function () {
        var data = '';
        for (var i = 1; i <= this._totalPage; i++) {
            var page = this._getPage(i).innerHTML;
            data += (i === 1) ? page : '<div class="VBReport_PageBreak">' + page + '</div>';
        }

        var others = Array.prototype.slice.call(document.body.getElementsByTagName('*'));
        for (var j = 0; j < others.length; j++) {
            others[j].classList.add('VBReport_PageOff');
        }
        var printBody = document.createElement('div');
        printBody.id = 'VBReport_PrintBody';
        printBody.innerHTML = data;
        document.body.appendChild(printBody);

        window.print();

        document.body.removeChild(printBody);
        for (var k = 0; k < others.length; k++) {
            others[k].classList.remove('VBReport_PageOff');
        }
    }
};

// A property (get_ and set_) for each value that ViewerControl.GetScriptDescriptors hands over.
(function (names) {
    var prototype = JalvoRia.VBReport.Web.ViewerClientControl.prototype;
    Array.forEach(names, function (name) {
        prototype['get_' + name] = function () { return this['_' + name]; };
        prototype['set_' + name] = function (value) { this['_' + name] = value; };
    });
})([
    'printParentId', 'totalPage', 'pages', 'pagesSize', 'viewPage', 'toolButtonVisible', 'viewerMode',
    'printAllButtonVisible', 'printCurrentButtonVisible', 'buttonPrintAllId', 'buttonPrintCurrentId',
    'buttonPrintAllImage', 'buttonPrintCurrentImage', 'buttonPrintAllDisabledImage', 'buttonPrintCurrentDisabledImage',
    'firstButtonVisible', 'prevButtonVisible', 'nextButtonVisible', 'lastButtonVisible',
    'buttonFirstId', 'buttonPrevId', 'buttonNextId', 'buttonLastId',
    'buttonFirstImage', 'buttonPrevImage', 'buttonNextImage', 'buttonLastImage',
    'buttonFirstDisabledImage', 'buttonPrevDisabledImage', 'buttonNextDisabledImage', 'buttonLastDisabledImage',
    'textboxPageId', 'labelTotalPageId'
]);

JalvoRia.VBReport.Web.ViewerClientControl.registerClass('JalvoRia.VBReport.Web.ViewerClientControl', Sys.UI.Control);

if (typeof (Sys) !== 'undefined') {
    Sys.Application.notifyScriptLoaded();
}
